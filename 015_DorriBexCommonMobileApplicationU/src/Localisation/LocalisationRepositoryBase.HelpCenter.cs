/*
 * Declares the localisable text of the menu, help-center popup, terms dialog, on-street
 * confirmation and session-extension screens as one part of the partial LocalisationRepositoryBase
 * class. Each text is a nullable string property with a public getter and a protected setter, so
 * only this class hierarchy can assign it, and it stays null until something does. Its
 * LocalisableDefault attributes pair a LocaleEnum value with the default text for that locale. The
 * two link properties carry only an en_US default and a DisableAutoTranslation marker.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.Application.UserLib.Constants;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

public partial class LocalisationRepositoryBase
{
    #region Menu

    /// <summary>
    /// The product word ZIPPIE stays the same in every locale, and the fr_CA default is the same
    /// text as en_US. Like most properties here, it lists eight locales: en_US, es_US, fr_CA,
    /// vi_VN, de_DE, zh_CN, zh_TW and zh_HK.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "ZIPPIE MODE")]
    [LocalisableDefault(LocaleEnum.es_US, "MODO ZIPPIE")]
    [LocalisableDefault(LocaleEnum.fr_CA, "ZIPPIE MODE")]
    [LocalisableDefault(LocaleEnum.vi_VN, "CHẾ ĐỘ ZIPPIE")]
    [LocalisableDefault(LocaleEnum.de_DE, "ZIPPIE-MODUS")]
    [LocalisableDefault(LocaleEnum.zh_CN, "ZIPPIE 模式")]
    [LocalisableDefault(LocaleEnum.zh_TW, "ZIPPIE 模式")]
    [LocalisableDefault(LocaleEnum.zh_HK, "ZIPPIE 模式")]
    public string? Menu_ZipIt { get; protected set; }

    #endregion

    #region Help Center Menu

    /// <summary>
    /// A link rather than display text, so it has only an en_US default and is marked
    /// DisableAutoTranslation. A URL must keep its exact characters in every locale to reach the
    /// same target.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "https://youtu.be/PhVCyOoAUic")]
    [DisableAutoTranslation]
    public string? Video_Link { get; protected set; }

    /// <summary>
    /// Same pattern as Video_Link. The query string is part of the stored value, so an edit to the
    /// default must keep its parameter intact, because the whole string is the link.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "https://citations.parking-portal.example?xId=3733")]
    [DisableAutoTranslation]
    public string? Violations_Link { get; protected set; }

    #endregion

    #region HelpCenter PopUp

    /// <summary>
    /// Labels of the help-center popup start here. If a LocaleEnum member is added, it needs an
    /// attribute on each property in this group, or that locale gets no default text from them.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "CALL")]
    [LocalisableDefault(LocaleEnum.es_US, "LLAMAR")]
    [LocalisableDefault(LocaleEnum.fr_CA, "APPELER")]
    [LocalisableDefault(LocaleEnum.zh_CN, "叫")]
    [LocalisableDefault(LocaleEnum.zh_HK, "叫")]
    [LocalisableDefault(LocaleEnum.zh_TW, "叫")]
    [LocalisableDefault(LocaleEnum.vi_VN, "GỌI")]
    [LocalisableDefault(LocaleEnum.de_DE, "RUFEN")]
    public string? HelpCenter_PopUpMenuItem_Call { get; protected set; }

    /// <summary>
    /// The vi_VN default keeps the English word EMAIL, while the other locales use their own term
    /// for it.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "EMAIL")]
    [LocalisableDefault(LocaleEnum.es_US, "CORREO ELECTRÓNICO")]
    [LocalisableDefault(LocaleEnum.fr_CA, "MESSAGERIE ÉLECTRONIQUE")]
    [LocalisableDefault(LocaleEnum.zh_CN, "电子邮件")]
    [LocalisableDefault(LocaleEnum.zh_HK, "電子郵件")]
    [LocalisableDefault(LocaleEnum.zh_TW, "电子邮件")]
    [LocalisableDefault(LocaleEnum.vi_VN, "EMAIL")]
    [LocalisableDefault(LocaleEnum.de_DE, "E-MAIL")]
    public string? HelpCenter_PopUpMenuItem_Email { get; protected set; }

    /// <summary>
    /// Title shown above the Call and Email items. Upper case is used across the popup labels here,
    /// matching the Call, Email and Cancel entries.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "SUPPORT")]
    [LocalisableDefault(LocaleEnum.es_US, "APOYO")]
    [LocalisableDefault(LocaleEnum.fr_CA, "SOUTIEN")]
    [LocalisableDefault(LocaleEnum.zh_CN, "支持")]
    [LocalisableDefault(LocaleEnum.zh_HK, "支援")]
    [LocalisableDefault(LocaleEnum.zh_TW, "支持")]
    [LocalisableDefault(LocaleEnum.vi_VN, "HỖ TRỢ")]
    [LocalisableDefault(LocaleEnum.de_DE, "UNTERSTÜTZEN")]
    public string? HelpCenter_PopUp_Title { get; protected set; }

    /// <summary>
    /// Dismiss label of the help-center popup. It is a separate key from any other Cancel text, so
    /// it can be worded for this popup alone.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "CANCEL")]
    [LocalisableDefault(LocaleEnum.es_US, "CANCELAR")]
    [LocalisableDefault(LocaleEnum.fr_CA, "ANNULER")]
    [LocalisableDefault(LocaleEnum.zh_CN, "取消")]
    [LocalisableDefault(LocaleEnum.zh_HK, "取消")]
    [LocalisableDefault(LocaleEnum.zh_TW, "取消")]
    [LocalisableDefault(LocaleEnum.vi_VN, "HỦY")]
    [LocalisableDefault(LocaleEnum.de_DE, "ABBRECHEN")]
    public string? HelpCenter_PopUp_Cancel { get; protected set; }

    /// <summary>
    /// Title for choosing an app to place the support call. It pairs with
    /// HelpCenter_PopUpMenuItem_Call but is its own key, so the menu item and the chooser title can
    /// differ.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "CALL SUPPORT")]
    [LocalisableDefault(LocaleEnum.es_US, "LLAME AL SOPORTE")]
    [LocalisableDefault(LocaleEnum.fr_CA, "APPELEZ LE SUPPORT")]
    [LocalisableDefault(LocaleEnum.zh_CN, "呼叫支持")]
    [LocalisableDefault(LocaleEnum.zh_HK, "呼叫支援")]
    [LocalisableDefault(LocaleEnum.zh_TW, "呼叫支持")]
    [LocalisableDefault(LocaleEnum.vi_VN, "GỌI HỖ TRỢ")]
    [LocalisableDefault(LocaleEnum.de_DE, "SUPPORT ANRUFEN")]
    public string? CallSupport_AppChooserTitle { get; protected set; }

    /// <summary>
    /// The email counterpart of CallSupport_AppChooserTitle, with the same upper-case style across
    /// locales.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "EMAIL SUPPORT")]
    [LocalisableDefault(LocaleEnum.es_US, "SOPORTE POR CORREO ELECTRÓNICO")]
    [LocalisableDefault(LocaleEnum.fr_CA, "ASSISTANCE PAR E-MAIL")]
    [LocalisableDefault(LocaleEnum.zh_CN, "电子邮件支持")]
    [LocalisableDefault(LocaleEnum.zh_HK, "電子郵件支援")]
    [LocalisableDefault(LocaleEnum.zh_TW, "电子邮件支持")]
    [LocalisableDefault(LocaleEnum.vi_VN, "HỖ TRỢ QUA EMAIL")]
    [LocalisableDefault(LocaleEnum.de_DE, "E-MAIL-SUPPORT")]
    public string? EmailSupport_AppChooserTitle { get; protected set; }

    #endregion

    #region TermsDialog

    /// <summary>
    /// Unlike the popup labels above, this button text and the texts below use sentence or title
    /// case rather than upper case, so the wording must keep that style per locale.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Accept Terms")]
    [LocalisableDefault(LocaleEnum.es_US, "Aceptar Términos")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Accepter les conditions")]
    [LocalisableDefault(LocaleEnum.zh_CN, "接受条款")]
    [LocalisableDefault(LocaleEnum.zh_HK, "接受條款")]
    [LocalisableDefault(LocaleEnum.zh_TW, "接受条款")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Chấp nhận các điều khoản")]
    [LocalisableDefault(LocaleEnum.de_DE, "Akzeptieren Sie die Bedingungen")]
    public string? Terms_Accept_Button { get; protected set; }

    #endregion

    #region OnStreet Confirmation View

    /// <summary>
    /// Full-sentence error text, kept as one string per locale so each language can keep its own
    /// word order and punctuation, such as the full-width comma and stop in the Chinese entries.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Timeout, please start your on street parking session again.")]
    [LocalisableDefault(LocaleEnum.es_US, "Tiempo de espera, comience su sesión de estacionamiento en la calle nuevamente.")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Timeout, veuillez recommencer votre session de stationnement dans la rue.")]
    [LocalisableDefault(LocaleEnum.zh_CN, "超时，请重新开始路边停车。")]
    [LocalisableDefault(LocaleEnum.zh_HK, "超時，請重新開始路邊停車。")]
    [LocalisableDefault(LocaleEnum.zh_TW, "超时，请重新开始路边停车。")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Thời gian chờ, vui lòng bắt đầu lại phiên đỗ xe trên đường phố của bạn.")]
    [LocalisableDefault(LocaleEnum.de_DE, "Timeout, bitte starten Sie Ihre Parksitzung auf der Straße erneut.")]
    public string? OnStreet_Confirmation_Timeout_Error { get; protected set; }

    #endregion

    #region Session Extension

    /// <summary>
    /// Session-extension texts start here. This is a short error label, and its wording is separate
    /// from the timeout error at the end of the group.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Time Invalid")]
    [LocalisableDefault(LocaleEnum.es_US, "Tiempo no válido")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Heure non valide")]
    [LocalisableDefault(LocaleEnum.zh_CN, "时间无效")]
    [LocalisableDefault(LocaleEnum.zh_HK, "時間無效")]
    [LocalisableDefault(LocaleEnum.zh_TW, "时间无效")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Thời gian không hợp lệ")]
    [LocalisableDefault(LocaleEnum.de_DE, "Zeit ungültig")]
    public string? Session_Extension_Time_Invalid { get; protected set; }

    /// <summary>
    /// Button label for the next step of the extension flow, kept apart from other Next labels so
    /// this flow can change its wording alone.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Next")]
    [LocalisableDefault(LocaleEnum.es_US, "Próximo")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Prochain")]
    [LocalisableDefault(LocaleEnum.zh_CN, "下一个")]
    [LocalisableDefault(LocaleEnum.zh_HK, "下一個")]
    [LocalisableDefault(LocaleEnum.zh_TW, "下一个")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Sau")]
    [LocalisableDefault(LocaleEnum.de_DE, "Nächster")]
    public string? Session_Extension_Next_Button { get; protected set; }

    /// <summary>
    /// Heading above the location part of the extension screen.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Location")]
    [LocalisableDefault(LocaleEnum.es_US, "Ubicación")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Emplacement")]
    [LocalisableDefault(LocaleEnum.zh_CN, "位置")]
    [LocalisableDefault(LocaleEnum.zh_HK, "位置")]
    [LocalisableDefault(LocaleEnum.zh_TW, "位置")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Vị trí")]
    [LocalisableDefault(LocaleEnum.de_DE, "Ort")]
    public string? Session_Extension_LocationHeading { get; protected set; }

    /// <summary>
    /// Heading that asks for the length of the extension. It is a prompt, so each locale phrases it
    /// as an instruction.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Enter length of extension")]
    [LocalisableDefault(LocaleEnum.es_US, "Introduzca la longitud de la extensión")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Entrez la durée de l’extension")]
    [LocalisableDefault(LocaleEnum.zh_CN, "输入扩展长度")]
    [LocalisableDefault(LocaleEnum.zh_HK, "輸入擴展長度")]
    [LocalisableDefault(LocaleEnum.zh_TW, "输入扩展长度")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Nhập độ dài của phần mở rộng")]
    [LocalisableDefault(LocaleEnum.de_DE, "Geben Sie die Länge der Verlängerung ein")]
    public string? Session_Extension_TimeHeading { get; protected set; }

    /// <summary>
    /// Main heading of the extension screen.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Extend Stay")]
    [LocalisableDefault(LocaleEnum.es_US, "Prolongar la estancia")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Prolonger le séjour")]
    [LocalisableDefault(LocaleEnum.zh_CN, "延长住宿时间")]
    [LocalisableDefault(LocaleEnum.zh_HK, "延長住宿時間")]
    [LocalisableDefault(LocaleEnum.zh_TW, "延长住宿时间")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Gia hạn thời gian lưu trú")]
    [LocalisableDefault(LocaleEnum.de_DE, "Aufenthalt verlängern")]
    public string? Session_Extension_Heading { get; protected set; }

    /// <summary>
    /// Waiting text for the extension screen. Its defaults are the same, locale by locale, as
    /// Session_Extension_Confirm_PleaseWait.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Please Wait...")]
    [LocalisableDefault(LocaleEnum.es_US, "Espera...")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Veuillez patienter...")]
    [LocalisableDefault(LocaleEnum.zh_CN, "请稍候。。。")]
    [LocalisableDefault(LocaleEnum.zh_HK, "請稍候。。。")]
    [LocalisableDefault(LocaleEnum.zh_TW, "请稍候。。。")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Hãy chờ...")]
    [LocalisableDefault(LocaleEnum.de_DE, "Bitte warten...")]
    public string? Session_Extension_PleaseWait { get; protected set; }

    /// <summary>
    /// Same defaults as Session_Extension_PleaseWait, but a separate property, so the wait text on
    /// the confirm step can change without affecting the first one.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Please Wait...")]
    [LocalisableDefault(LocaleEnum.es_US, "Espera...")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Veuillez patienter...")]
    [LocalisableDefault(LocaleEnum.zh_CN, "请稍候。。。")]
    [LocalisableDefault(LocaleEnum.zh_HK, "請稍候。。。")]
    [LocalisableDefault(LocaleEnum.zh_TW, "请稍候。。。")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Hãy chờ...")]
    [LocalisableDefault(LocaleEnum.de_DE, "Bitte warten...")]
    public string? Session_Extension_Confirm_PleaseWait { get; protected set; }

    /// <summary>
    /// Timeout message for the extension flow, parallel to OnStreet_Confirmation_Timeout_Error. The
    /// es_US argument spans two source lines but is still a single string value.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_US, "Timeout, please extend your session again.")]
    [LocalisableDefault(LocaleEnum.es_US,
        "Tiempo de espera, por favor extienda su sesión de nuevo.")]
    [LocalisableDefault(LocaleEnum.fr_CA, "Délai d’expiration, veuillez prolonger à nouveau votre session.")]
    [LocalisableDefault(LocaleEnum.zh_CN, "超时，请再次延长会话。")]
    [LocalisableDefault(LocaleEnum.zh_HK, "超時，請再次延長會話。")]
    [LocalisableDefault(LocaleEnum.zh_TW, "超时，请再次延长会话。")]
    [LocalisableDefault(LocaleEnum.vi_VN, "Thời gian chờ, vui lòng kéo dài phiên của bạn một lần nữa.")]
    [LocalisableDefault(LocaleEnum.de_DE, "Timeout, bitte verlängern Sie Ihre Sitzung erneut.")]
    public string? Session_Extension_Confirmation_Timeout_Error { get; protected set; }

    #endregion
}

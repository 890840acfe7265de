/*
 * Declares part of LocalisationRepositoryBase: eighteen public string properties for the permit
 * form, permit cancel and renew-cancel prompts, a payment retry, a site search heading, a
 * processing status and alert lists. Each property carries eight LocalisableDefault attributes,
 * and each attribute pairs one LocaleEnum value with that locale's text. No logic lives here. The
 * attributes are metadata fixed at compile time, and each property is a settable auto-property
 * with no initializer. Every block lists the same locales in the same order (EnGB, EsES, FrFR,
 * ZhCN, ZhHK, ZhSG, ViVN, DeDE), so a new entry should repeat that set and order to match its
 * neighbours.
 */
using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;
using TransportLib = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings;

public partial class LocalisationRepositoryBase
{
    /// <summary>
    /// Heading text for the permit form. Attribute arguments must be constants, so each translation
    /// is fixed when the code is built and can only change at run time through the property's
    /// setter. Example: LocaleEnum.ZhSG pairs with 新许可证, the same simplified text as ZhCN, while
    /// ZhHK carries the traditional form 新許可證.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "New Permit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Nuevo permiso")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Nouveau permis")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "新许可证")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "新許可證")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "新许可证")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Giấy phép mới")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Neue Genehmigung")]
    public string Permit_Form_Heading { get; set; }

    /// <summary>
    /// Cancel label for a popup on the permit form. All three Chinese locales share one string here
    /// because the two characters are written the same in simplified and traditional script, unlike
    /// entries where ZhHK has its own spelling.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Cancel")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Cancelar")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Annuler")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "取消")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "取消")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "取消")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Hủy")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Abbrechen")]
    public string Permit_Form_Popup_Cancel { get; set; }

    /// <summary>
    /// Button text for the permit form's success state, "Close" in EnGB. Nothing in this class
    /// assigns the property, so reading it before a caller sets it yields null, not any of the
    /// attribute strings.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Close")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "cerrar")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "fermer")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "关闭")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "關閉")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "关闭")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Đóng")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Schließen")]
    public string Permit_Form_Success_Button { get; set; }

    /// <summary>
    /// Loading message for the permit form. Permit_Cancel_PleaseWait at the end of the class
    /// carries the same eight strings. The two are independent properties, so editing one attribute
    /// set leaves the other as it was.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Please Wait...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Espera...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Veuillez patienter...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "请稍候。。。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "請稍候。。。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "请稍候。。。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Hãy chờ...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Bitte warten...")]
    public string Permit_Form_Load_PleaseWait { get; set; }

    /// <summary>
    /// Error title for the permit form, named to go with Permit_Form_Error_Message below. Each
    /// locale's text is held only in its own attribute, so a correction for one locale touches just
    /// that line.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Permit Error")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Error de permiso")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Erreur d’autorisation")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "允许错误")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "允許錯誤")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "允许错误")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Lỗi giấy phép")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Fehler beim Zulassen")]
    public string Permit_Form_Error_Title { get; set; }

    /// <summary>
    /// Longest texts in the class. The DeDE string runs about half again as long as the EnGB one
    /// (roughly 76 characters against 52), which matters wherever the value is laid out in a fixed
    /// width.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Please rectify the errors on the page and try again.")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Rectifica los errores de la página e inténtalo de nuevo.")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Veuillez rectifier les erreurs sur la page et réessayer.")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "请更正页面上的错误，然后重试。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "請更正頁面上的錯誤，然後重試。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "请更正页面上的错误，然后重试。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Vui lòng sửa lỗi trên trang và thử lại.")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Bitte korrigieren Sie die Fehler auf der Seite und versuchen Sie es erneut.")]
    public string Permit_Form_Error_Message { get; set; }

    /// <summary>
    /// Heading for a site search. The Permit_ prefix in the property name is the only grouping
    /// these entries carry, because the attributes hold nothing besides a locale and its text.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Site Search")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Búsqueda de sitios")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Recherche de site")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "网站搜索")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "網站搜索")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "网站搜索")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Tìm kiếm trang web")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Site-Suche")]
    public string Permit_SiteSearch_Heading { get; set; }

    /// <summary>
    /// Status label for a permit in processing. As with the Cancel label, ZhCN, ZhHK and ZhSG share
    /// a single string.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Processing")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Tratamiento")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Traitement")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "加工")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "加工")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "加工")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Xử lý")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Verarbeitung")]
    public string Permit_Status_Processing { get; set; }

    /// <summary>
    /// Text for the alert list when it has nothing to show. The Alert_ entries sit in the same
    /// partial class as the permit texts. Moving them to another part of LocalisationRepositoryBase
    /// would leave the class's members unchanged.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "No Alerts")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Sin alertas")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Aucune alerte")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "无警报")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "無警報")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "无警报")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Không có cảnh báo")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Keine Warnungen")]
    public string Alert_No_Alerts { get; set; }

    /// <summary>
    /// Heading for the alert list, named to pair with Alert_No_Alerts, whose text covers the empty
    /// case.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Alerts")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Alertas")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Alertes")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "警报")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "警報")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "警报")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Cảnh báo")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Alarmsignale")]
    public string Alert_List_Heading { get; set; }

    /// <summary>
    /// Button label for cancelling a permit. It is separate from Permit_Form_Popup_Cancel, which
    /// holds the bare word Cancel, so the two can be translated differently without affecting each
    /// other.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Cancel Permit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Cancelar permiso")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Annuler le permis")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "取消许可证")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "取消許可證")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "取消许可证")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Hủy giấy phép")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Genehmigung stornieren")]
    public string Permit_Cancel_Button { get; set; }

    /// <summary>
    /// Button label for cancelling a renewal. It keeps the same eight-locale order, with ZhHK again
    /// carrying the traditional-script variant of the ZhCN and ZhSG text.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Cancel Renew")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Cancelar renovación")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Annuler le renouvellement")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "取消续订")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "取消續訂")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "取消续订")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Hủy gia hạn")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Abbrechen Verlängern")]
    public string Permit_Renew_Cancel_Button { get; set; }

    /// <summary>
    /// Button label for retrying a payment. ZhCN and ZhSG hold the same simplified string, and only
    /// ZhHK differs, in one character.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Payment Retry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Reintento de pago")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Nouvelle tentative de paiement")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "付款重试")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "付款重試")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "付款重试")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Thử lại thanh toán")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Zahlungswiederholung")]
    public string Permit_Payment_Retry_Button { get; set; }

    /// <summary>
    /// Heading for the permit cancel confirmation. Its ViVN text is identical to that of
    /// Permit_Cancel_Button, but the properties are independent, so changing one leaves the other
    /// as it was.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Permit Cancel")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Cancelación de permiso")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Annulation de permis")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "许可证取消")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "許可證取消")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "许可证取消")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Hủy giấy phép")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Zulassen Abbrechen")]
    public string Permit_Cancel_Message_Heading { get; set; }

    /// <summary>
    /// Confirmation question named to go with Permit_Cancel_Message_Heading. The Chinese entries
    /// end with the full-width ？ while the others end with an ASCII question mark, so any check on
    /// the final character would see two different characters across locales.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Are you sure you want to cancel this Permit?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "¿Está seguro de que desea cancelar este permiso?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Êtes-vous sûr de vouloir annuler ce permis?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "您确定要取消此许可证吗？")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "您確定要取消此許可證嗎？")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "您确定要取消此许可证吗？")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Bạn có chắc chắn muốn hủy bỏ Giấy phép này không?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Sind Sie sicher, dass Sie diese Genehmigung stornieren möchten?")]
    public string Permit_Cancel_Confirm_Heading { get; set; }

    /// <summary>
    /// Heading for the renew-cancel confirmation, the renewal counterpart of
    /// Permit_Cancel_Message_Heading. Like every entry here, each of its locales appears exactly
    /// once.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Permit Cancel Renew")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Permiso Cancelar Renovar")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Permis Annuler Renouveler")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "许可证取消续订")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "許可證取消續訂")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "许可证取消续订")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Giấy phép Hủy Gia hạn")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Zulassen Stornieren Erneuern")]
    public string Permit_Renew_Cancel_Message_Heading { get; set; }

    /// <summary>
    /// Confirmation question for cancelling a renewal, paired by name with
    /// Permit_Renew_Cancel_Message_Heading. It follows the same punctuation split as the permit
    /// cancel question, with a full-width mark in the Chinese locales.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Are you sure you want to cancel the renew of this Permit?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "¿Está seguro de que desea cancelar la renovación de este permiso?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Êtes-vous sûr de vouloir annuler le renouvellement de ce permis?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "您确定要取消此许可证的续签吗？")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "您確定要取消此許可證的續簽嗎？")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "您确定要取消此许可证的续签吗？")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Bạn có chắc chắn muốn hủy gia hạn Giấy phép này không?")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Sind Sie sicher, dass Sie die Verlängerung dieser Genehmigung stornieren möchten?")]
    public string Permit_Renew_Cancel_Confirm_Heading { get; set; }

    /// <summary>
    /// Loading text for the cancel flow, identical per locale to Permit_Form_Load_PleaseWait. The
    /// Chinese entries use three full-width 。 marks in place of "...", so a comparison against
    /// three ASCII dots would not match them.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EnGB, "Please Wait...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EsES, "Espera...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FrFR, "Veuillez patienter...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhCN, "请稍候。。。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhHK, "請稍候。。。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZhSG, "请稍候。。。")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ViVN, "Hãy chờ...")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DeDE, "Bitte warten...")]
    public string Permit_Cancel_PleaseWait { get; set; }
}

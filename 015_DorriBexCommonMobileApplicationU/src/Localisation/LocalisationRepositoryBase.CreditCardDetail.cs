/*
 * Declares string properties on the partial LocalisationRepositoryBase, each tagged with
 * LocalisableDefault attributes that pair a LocaleEnum value with literal text for credit card
 * screens, payment failure titles, a session notification title and password change labels. The
 * alias fixes which enumeration the name LocaleEnum means inside the attributes, whatever else the
 * imported namespaces contain. No property has an initialiser, so each reads as null until code in
 * this class or a derived class assigns it through the protected setter. Every property here lists
 * the same eight locales, one attribute per locale. Because the class is partial, these members
 * merge with its other declarations into one type, so property names must stay unique across all
 * of them.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        #region Properties
        #region CreditCard CRUD

        /// <summary>
        /// LocalisableDefault is applied eight times to one member, which compiles only because the
        /// attribute type allows multiple instances; each instance carries one LocaleEnum value and
        /// the text for that locale. A new locale needs one more attribute here, and on each
        /// property below, to keep the pattern that every property in this file follows.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Credit Card Add")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Adición de tarjetas de crédito")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "Ajout de carte de crédit")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "信用卡添加")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "信用卡添加")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "信用卡添加")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thêm thẻ tín dụng")]
        [LocalisableDefault(LocaleEnum.German, "Kreditkarte hinzufügen")]
        public string CreditCard_Add_Heading { get; protected set; }

        /// <summary>
        /// Kept apart from CreditCard_Delete_Button below: this name ties the label to a site, so
        /// changing the text of one leaves the other as it is.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "REMOVE")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "eliminar")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "enlever")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "删除")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "刪除")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "删除")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "TRIỆT")]
        [LocalisableDefault(LocaleEnum.German, "ENTFERNEN")]
        public string CreditCard_Site_Delete_Button { get; protected set; }

        /// <summary>
        /// Attribute arguments must be compile-time constants, so each text here is a literal; a
        /// value built at run time cannot be put into these attributes.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "DELETE CARD")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "ELIMINAR TARJETA")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "SUPPRIMER LA CARTE")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "删除卡")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "刪除卡")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "删除卡")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "XÓA THẺ")]
        [LocalisableDefault(LocaleEnum.German, "KARTE LÖSCHEN")]
        public string CreditCard_Delete_Button { get; protected set; }

        /// <summary>
        /// Carries the base phrase of CreditCard_Add_Heading without the action word, as a separate
        /// property, so the two headings can be reworded independently.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Credit Card")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "tarjeta de crédito")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "carte de crédit")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "信用卡")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "信用卡")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "信用卡")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thẻ tín dụng")]
        [LocalisableDefault(LocaleEnum.German, "Kreditkarte")]
        public string CreditCard_Detail_Heading { get; protected set; }

        /// <summary>
        /// Each ellipsis follows its script: three ASCII dots in the Latin-script entries, three
        /// ideographic full stops in the three Chinese entries.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Espera...")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.German, "Bitte warten...")]
        public string CreditCard_Detail_Load_PleaseWait { get; protected set; }

        /// <summary>
        /// Like the other uppercase button labels in this file, the text is in capitals in every
        /// Latin-script locale listed.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "MAKE ACTIVE CARD")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "HACER TARJETA ACTIVA")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "FAIRE CARTE ACTIVE")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "制作活动卡")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "製作活動卡")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "制作活动卡")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "TẠO THẺ HOẠT ĐỘNG")]
        [LocalisableDefault(LocaleEnum.German, "AKTIVE KARTE ERSTELLEN")]
        public string CreditCard_Activate_Button { get; protected set; }

        /// <summary>
        /// The Traditional Chinese entry uses a different word for site than the Simplified and
        /// Hong Kong entries, which is why each Chinese locale keeps its own attribute even where
        /// the texts match.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "ADD SITE")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "AGREGAR SITIO")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "AJOUTER LE SITE")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "添加站点")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "添加網站")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "添加站点")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "THÊM TRANG WEB")]
        [LocalisableDefault(LocaleEnum.German, "SITE HINZUFÜGEN")]
        public string CreditCard_SiteAdd_Button { get; protected set; }

        /// <summary>
        /// Label for the save action whose blocking cases are worded by CreditCard_NoSites and
        /// CreditCard_DuplicateSites below.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "SAVE")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "GUARDAR")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "sauvegarder")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "救")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "救")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "救")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "CỨU")]
        [LocalisableDefault(LocaleEnum.German, "RETTEN")]
        public string CreditCard_Save_Button { get; protected set; }

        /// <summary>
        /// The \n escape inside the literal splits the message into two lines: the rule first, then
        /// the step to take. Every locale keeps exactly one \n at that same point, so a new or
        /// edited translation should keep that two-part shape.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "There must be at least one site associated to this credit card to save.\nAdd a site then try saving again.")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Debe haber al menos un sitio asociado a esta tarjeta de crédito para ahorrar.\nAgregue un sitio y, a continuación, intente guardar de nuevo.")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "Il doit y avoir au moins un site associé à cette carte de crédit pour économiser.\nAjoutez un site puis essayez d’économiser à nouveau.")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "必须至少有一个与此信用卡关联的站点才能保存。\n添加网站，然后再次尝试保存。")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "必須至少有一個與此信用卡關聯的網站才能保存。\n添加網站，然後再次嘗試保存。")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "必须至少有一个与此信用卡关联的站点才能保存。\n添加网站，然后再次尝试保存。")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Phải có ít nhất một trang web được liên kết với thẻ tín dụng này để tiết kiệm.\nThêm trang web, sau đó thử lưu lại.")]
        [LocalisableDefault(LocaleEnum.German, "Es muss mindestens eine Website mit dieser Kreditkarte verknüpft sein, um sie zu speichern.\nFügen Sie eine Website hinzu und versuchen Sie dann erneut, sie zu speichern.")]
        public string CreditCard_NoSites { get; protected set; }

        /// <summary>
        /// Same two-line shape as CreditCard_NoSites; the text states that a site can belong to
        /// only one credit card, a rule this property only words and does not itself check.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Atleast one site is already associated with another credit card.\nSites can only belong to one credit card. Remove the duplicate site and try again.")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Al menos un sitio ya está asociado con otra tarjeta de crédito.\nLos sitios solo pueden pertenecer a una tarjeta de crédito. Elimine el sitio duplicado e inténtelo de nuevo.")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "Atleast un site est déjà associé à une autre carte de crédit.\nLes sites ne peuvent appartenir qu’à une seule carte de crédit. Supprimez le site en double et réessayer.")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "至少一个站点已与另一张信用卡关联。\n网站只能属于一张信用卡。删除重复的网站，然后重试。")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "至少一個網站已與另一張信用卡關聯。\n網站只能屬於一張信用卡。刪除重複的網站，然後重試。")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "至少一个站点已与另一张信用卡关联。\n网站只能属于一张信用卡。删除重复的网站，然后重试。")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Ít nhất một trang web đã được liên kết với một thẻ tín dụng khác.\nCác trang web chỉ có thể thuộc về một thẻ tín dụng. Xóa trang web trùng lặp và thử lại.")]
        [LocalisableDefault(LocaleEnum.German, "Mindestens eine Website ist bereits mit einer anderen Kreditkarte verknüpft.\nWebsites können nur zu einer Kreditkarte gehören. Entfernen Sie die doppelte Site und versuchen Sie es erneut.")]
        public string CreditCard_DuplicateSites { get; protected set; }

        /// <summary>
        /// A shorter companion to CreditCard_SiteAdd_Button, with the object dropped from the
        /// label.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "ADD")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "agregar")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "ajouter")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "加")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "加")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "加")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "THÊM")]
        [LocalisableDefault(LocaleEnum.German, "HINZUFÜGEN")]
        public string CreditCard_Add_Button { get; protected set; }

        /// <summary>
        /// The attributes appear in a different locale order from most properties here, but the set
        /// is the same: each of the eight locales appears exactly once.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Confirm")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Confirmar")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "Confirmez")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Xác nhận")]
        [LocalisableDefault(LocaleEnum.German, "Bestätigen")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "确认")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "确认")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "確認")]
        public string CreditCard_Remove_Confirm_Heading { get; protected set; }

        /// <summary>
        /// The Payment_ prefix starts a different naming group even though it sits inside the
        /// CreditCard CRUD region; regions only fold code in the editor and mean nothing at compile
        /// or run time.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Payment Failed")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Error en el pago")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "Paiement échoué")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "付款失败")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "付款失敗")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "付款失败")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thanh toán không thành công")]
        [LocalisableDefault(LocaleEnum.German, "Zahlung fehlgeschlagen")]
        public string Payment_Failed_Title { get; protected set; }

        /// <summary>
        /// Keeps the DorriBex name in every locale, with most texts placing it around the
        /// translated word for parking; the French entry keeps the English wording.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "DorriBex Parking")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Estacionamiento DorriBex")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "DorriBex Parking")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Bãi đậu xe DorriBex")]
        [LocalisableDefault(LocaleEnum.German, "DorriBex Parken")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "DorriBex 停车场")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "DorriBex 停车场")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "DorriBex 停車場")]
        public string Session_Notification_Title { get; protected set; }

        /// <summary>
        /// Companion to Payment_Failed_Title for the pre-authorisation step; the French, Vietnamese
        /// and German texts keep the token PreAuth untranslated inside the sentence.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "PreAuth Failed")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Preautormente falló")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "PreAuth a échoué")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "预身份验证失败")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "預身份驗證失敗")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "预身份验证失败")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "PreAuth không thành công")]
        [LocalisableDefault(LocaleEnum.German, "PreAuth fehlgeschlagen")]
        public string Payment_PreAuth_Failed_Title { get; protected set; }



        /// <summary>
        /// The name says Next while every text reads as change, so callers must use the property
        /// name exactly as written, not as the label suggests.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "CHANGE")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "CAMBIAR")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "CHANGEMENT")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "改变")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "改變")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "改变")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "THAY ĐỔI")]
        [LocalisableDefault(LocaleEnum.German, "VERÄNDERUNG")]
        public string User_PasswordChange_Next_Button { get; protected set; }

        /// <summary>
        /// Last property before the two #endregion lines, which close the nested regions in reverse
        /// order of opening: CreditCard CRUD first, then Properties.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Current Password")]
        [LocalisableDefault(LocaleEnum.SpanishMX, "Contraseña actual")]
        [LocalisableDefault(LocaleEnum.FrenchFR, "Mot de passe actuel")]
        [LocalisableDefault(LocaleEnum.ChineseSimplified, "当前密码")]
        [LocalisableDefault(LocaleEnum.ChineseTraditional, "當前密碼")]
        [LocalisableDefault(LocaleEnum.ChineseHongKongSAR, "当前密码")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Mật khẩu hiện tại")]
        [LocalisableDefault(LocaleEnum.German, "Aktuelles Passwort")]
        public string User_PasswordChange_Password_Current { get; protected set; }
        #endregion CreditCard CRUD
        #endregion Properties
    }
}

/*
 * Declares one slice of the partial localisation repository: eighteen public string properties,
 * each tagged with eight LocalisableDefault attributes that pair a LocaleEnum value with a literal
 * text. The properties have public getters and protected setters, so only this class or a derived
 * type can assign them. As auto-properties they hold null until assigned, so any code that reads
 * one first depends on assignment happening elsewhere. The LocaleEnum alias pins that name to the
 * Spellings enumeration, so every attribute in the file refers to the same enum type.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Every property below carries the same eight locales in the same order: en, fr, es, cht,
        /// chs, zh, vi, de. A new property should supply all eight so that no locale lacks a
        /// default for it. In every entry here, chs and zh hold identical strings, so a change to
        /// one should be copied to the other.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "CHOOSE VEHICLE")]
        [LocalisableDefault(LocaleEnum.fr, "CHOISIR UN VÉHICULE")]
        [LocalisableDefault(LocaleEnum.es, "ELEGIR VEHÍCULO")]
        [LocalisableDefault(LocaleEnum.cht, "選擇車輛")]
        [LocalisableDefault(LocaleEnum.chs, "选择车辆")]
        [LocalisableDefault(LocaleEnum.zh, "选择车辆")]
        [LocalisableDefault(LocaleEnum.vi, "CHỌN XE")]
        [LocalisableDefault(LocaleEnum.de, "FAHRZEUG WÄHLEN")]
        public string Session_ChooseVehicle { get; protected set; }

        /// <summary>
        /// Each property is its own key. This sentence-length message and the short
        /// SessionCell_Payment_Invalid text below are separate entries, and editing one leaves the
        /// other unchanged.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Payment has not been made, please try again")]
        [LocalisableDefault(LocaleEnum.fr, "Le paiement n’a pas été effectué, veuillez réessayer")]
        [LocalisableDefault(LocaleEnum.es, "No se ha realizado el pago, inténtelo de nuevo")]
        [LocalisableDefault(LocaleEnum.cht, "尚未付款，請重試")]
        [LocalisableDefault(LocaleEnum.chs, "尚未付款，请重试")]
        [LocalisableDefault(LocaleEnum.zh, "尚未付款，请重试")]
        [LocalisableDefault(LocaleEnum.vi, "Thanh toán chưa được thực hiện, vui lòng thử lại")]
        [LocalisableDefault(LocaleEnum.de, "Die Zahlung wurde nicht geleistet, bitte versuchen Sie es erneut")]
        public string Session_Payment_Invalid { get; protected set; }

        /// <summary>
        /// Casing is written into each literal rather than applied by code. The Latin-script
        /// locales are uppercase here, while the Chinese variants have no case and carry the same
        /// text.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "MAKE PAYMENT")]
        [LocalisableDefault(LocaleEnum.fr, "EFFECTUER LE PAIEMENT")]
        [LocalisableDefault(LocaleEnum.es, "REALIZAR PAGO")]
        [LocalisableDefault(LocaleEnum.cht, "付款")]
        [LocalisableDefault(LocaleEnum.chs, "付款")]
        [LocalisableDefault(LocaleEnum.zh, "付款")]
        [LocalisableDefault(LocaleEnum.vi, "THANH TOÁN")]
        [LocalisableDefault(LocaleEnum.de, "ZAHLUNG VORNEHMEN")]
        public string Session_Payment_Make { get; protected set; }

        /// <summary>
        /// This is the cell-level counterpart of Session_Payment_Invalid: a short label instead of
        /// a full sentence. Its cht text differs from chs and zh only in the traditional form of
        /// the character for "none", which is why cht is kept as a separate entry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Payment Invalid")]
        [LocalisableDefault(LocaleEnum.fr, "Paiement invalide")]
        [LocalisableDefault(LocaleEnum.es, "Pago no válido")]
        [LocalisableDefault(LocaleEnum.cht, "付款無效")]
        [LocalisableDefault(LocaleEnum.chs, "付款无效")]
        [LocalisableDefault(LocaleEnum.zh, "付款无效")]
        [LocalisableDefault(LocaleEnum.vi, "Thanh toán không hợp lệ")]
        [LocalisableDefault(LocaleEnum.de, "Zahlung ungültig")]
        public string SessionCell_Payment_Invalid { get; protected set; }

        /// <summary>
        /// The fr and de defaults are spelled identically ("Tarif"). Each attribute is still
        /// needed, because every locale needs its own entry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Tariff")]
        [LocalisableDefault(LocaleEnum.fr, "Tarif")]
        [LocalisableDefault(LocaleEnum.es, "Arancel")]
        [LocalisableDefault(LocaleEnum.cht, "關稅")]
        [LocalisableDefault(LocaleEnum.chs, "关税")]
        [LocalisableDefault(LocaleEnum.zh, "关税")]
        [LocalisableDefault(LocaleEnum.vi, "Thuế quan")]
        [LocalisableDefault(LocaleEnum.de, "Tarif")]
        public string Session_TariffCostHeading { get; protected set; }

        /// <summary>
        /// The vi default here is a single word. It is shorter than the Vietnamese texts on the
        /// other headings, so compare it with them when revising.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Refund")]
        [LocalisableDefault(LocaleEnum.fr, "Remboursement")]
        [LocalisableDefault(LocaleEnum.es, "Reembolso")]
        [LocalisableDefault(LocaleEnum.cht, "退款")]
        [LocalisableDefault(LocaleEnum.chs, "退款")]
        [LocalisableDefault(LocaleEnum.zh, "退款")]
        [LocalisableDefault(LocaleEnum.vi, "Hoàn")]
        [LocalisableDefault(LocaleEnum.de, "Erstattung")]
        public string Session_RefundHeading { get; protected set; }

        /// <summary>
        /// This heading follows the same eight-locale pattern as Session_ChooseVehicle above but
        /// uses mixed case instead of uppercase.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Vehicle")]
        [LocalisableDefault(LocaleEnum.fr, "Véhicule")]
        [LocalisableDefault(LocaleEnum.es, "Vehículo")]
        [LocalisableDefault(LocaleEnum.cht, "車輛")]
        [LocalisableDefault(LocaleEnum.chs, "车辆")]
        [LocalisableDefault(LocaleEnum.zh, "车辆")]
        [LocalisableDefault(LocaleEnum.vi, "Xe")]
        [LocalisableDefault(LocaleEnum.de, "Fahrzeug")]
        public string Session_VehicleHeading { get; protected set; }

        /// <summary>
        /// The blank line before the property does not detach these attributes. C# applies every
        /// attribute in the preceding attribute sections to the next declaration, so all eight
        /// still belong to Session_Validation_Success_Title.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Validation successful")]
        [LocalisableDefault(LocaleEnum.fr, "Validation réussie")]
        [LocalisableDefault(LocaleEnum.es, "Validación exitosa")]
        [LocalisableDefault(LocaleEnum.cht, "驗證成功")]
        [LocalisableDefault(LocaleEnum.chs, "验证成功")]
        [LocalisableDefault(LocaleEnum.zh, "验证成功")]
        [LocalisableDefault(LocaleEnum.vi, "Xác thực thành công")]
        [LocalisableDefault(LocaleEnum.de, "Validierung erfolgreich")]

        public string Session_Validation_Success_Title { get; protected set; }

        /// <summary>
        /// This pairs with the success title above. Keep the two properties in step when a locale
        /// is added to either.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Validation failed")]
        [LocalisableDefault(LocaleEnum.fr, "Validation échouée")]
        [LocalisableDefault(LocaleEnum.es, "Error en la validación")]
        [LocalisableDefault(LocaleEnum.cht, "驗證失敗")]
        [LocalisableDefault(LocaleEnum.chs, "验证失败")]
        [LocalisableDefault(LocaleEnum.zh, "验证失败")]
        [LocalisableDefault(LocaleEnum.vi, "Xác thực không thành công")]
        [LocalisableDefault(LocaleEnum.de, "Überprüfung fehlgeschlagen")]
        public string Session_Validation_Failed_Title { get; protected set; }
        #region CREDIT CARDS
        /// <summary>
        /// Properties from here to the end region concern payment types. Moving them in or out of
        /// the region is cosmetic and changes nothing at runtime.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "PAYMENT TYPES")]
        [LocalisableDefault(LocaleEnum.fr, "TYPES DE PAIEMENT")]
        [LocalisableDefault(LocaleEnum.es, "TIPOS DE PAGO")]
        [LocalisableDefault(LocaleEnum.cht, "付款類型")]
        [LocalisableDefault(LocaleEnum.chs, "付款类型")]
        [LocalisableDefault(LocaleEnum.zh, "付款类型")]
        [LocalisableDefault(LocaleEnum.vi, "HÌNH THỨC THANH TOÁN")]
        [LocalisableDefault(LocaleEnum.de, "ZAHLUNGSARTEN")]
        public string Payment_PaymentType_Button { get; protected set; }

        /// <summary>
        /// This is the only entry whose texts refer to a site link. It stays a separate key from
        /// Payment_PaymentType_Button even though both begin with the same phrase.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "LINK PAYMENT TYPE TO SITE")]
        [LocalisableDefault(LocaleEnum.fr, "LIER LE TYPE DE PAIEMENT AU SITE")]
        [LocalisableDefault(LocaleEnum.es, "VINCULAR EL TIPO DE PAGO AL SITIO")]
        [LocalisableDefault(LocaleEnum.cht, "將付款類型連結到網站")]
        [LocalisableDefault(LocaleEnum.chs, "将付款类型链接到网站")]
        [LocalisableDefault(LocaleEnum.zh, "将付款类型链接到网站")]
        [LocalisableDefault(LocaleEnum.vi, "LIÊN KẾT HÌNH THỨC THANH TOÁN VỚI TRANG WEB")]
        [LocalisableDefault(LocaleEnum.de, "ZAHLUNGSART MIT WEBSITE VERKNÜPFEN")]
        public string Payment_SitePaymentType_Button { get; protected set; }

        /// <summary>
        /// The texts match Payment_PaymentType_Button word for word apart from casing in the
        /// Latin-script locales. The two are kept as distinct properties.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Payment Types")]
        [LocalisableDefault(LocaleEnum.fr, "Types de paiement")]
        [LocalisableDefault(LocaleEnum.es, "Tipos de pago")]
        [LocalisableDefault(LocaleEnum.cht, "付款類型")]
        [LocalisableDefault(LocaleEnum.chs, "付款类型")]
        [LocalisableDefault(LocaleEnum.zh, "付款类型")]
        [LocalisableDefault(LocaleEnum.vi, "Hình thức thanh toán")]
        [LocalisableDefault(LocaleEnum.de, "Zahlungsarten")]
        public string CreditCard_List_Heading { get; protected set; }

        /// <summary>
        /// The texts read as an empty-state message ("No Payment Types"), which distinguishes this
        /// entry from the list heading above it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "No Payment Types")]
        [LocalisableDefault(LocaleEnum.fr, "Aucun type de paiement")]
        [LocalisableDefault(LocaleEnum.es, "Sin tipos de pago")]
        [LocalisableDefault(LocaleEnum.cht, "無付款類型")]
        [LocalisableDefault(LocaleEnum.chs, "无付款类型")]
        [LocalisableDefault(LocaleEnum.zh, "无付款类型")]
        [LocalisableDefault(LocaleEnum.vi, "Không có hình thức thanh toán")]
        [LocalisableDefault(LocaleEnum.de, "Keine Zahlungsarten")]
        public string CreditCardList_No_CreditCards { get; protected set; }

        /// <summary>
        /// The defaults are identical to CreditCard_SiteCardsList_AddButton in all eight locales.
        /// Because they are separate properties, a translation fix must be applied to both.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "ADD NEW")]
        [LocalisableDefault(LocaleEnum.fr, "AJOUTER DE NOUVEAUX")]
        [LocalisableDefault(LocaleEnum.es, "AÑADIR NUEVO")]
        [LocalisableDefault(LocaleEnum.cht, "添加新的")]
        [LocalisableDefault(LocaleEnum.chs, "添加新的")]
        [LocalisableDefault(LocaleEnum.zh, "添加新的")]
        [LocalisableDefault(LocaleEnum.vi, "THÊM MỚI")]
        [LocalisableDefault(LocaleEnum.de, "NEU HINZUFÜGEN")]
        public string CreditCard_List_AddButton { get; protected set; }

        /// <summary>
        /// This duplicates CreditCard_List_AddButton text for text. It is a separate key, so the
        /// two can change independently.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "ADD NEW")]
        [LocalisableDefault(LocaleEnum.fr, "AJOUTER DE NOUVEAUX")]
        [LocalisableDefault(LocaleEnum.es, "AÑADIR NUEVO")]
        [LocalisableDefault(LocaleEnum.cht, "添加新的")]
        [LocalisableDefault(LocaleEnum.chs, "添加新的")]
        [LocalisableDefault(LocaleEnum.zh, "添加新的")]
        [LocalisableDefault(LocaleEnum.vi, "THÊM MỚI")]
        [LocalisableDefault(LocaleEnum.de, "NEU HINZUFÜGEN")]
        public string CreditCard_SiteCardsList_AddButton { get; protected set; }

        /// <summary>
        /// The texts add a "site" qualifier to the general payment-types heading, for example "Site
        /// Payment Types" versus "Payment Types" in en.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Site Payment Types")]
        [LocalisableDefault(LocaleEnum.fr, "Types de paiement de site")]
        [LocalisableDefault(LocaleEnum.es, "Tipos de pago del sitio")]
        [LocalisableDefault(LocaleEnum.cht, "網站付款類型")]
        [LocalisableDefault(LocaleEnum.chs, "网站付款类型")]
        [LocalisableDefault(LocaleEnum.zh, "网站付款类型")]
        [LocalisableDefault(LocaleEnum.vi, "Các hình thức thanh toán trang web")]
        [LocalisableDefault(LocaleEnum.de, "Website-Zahlungsarten")]
        public string CreditCard_SiteCardsList_Heading { get; protected set; }

        /// <summary>
        /// This is the error-style counterpart of CreditCard_DisplayName below. Each locale appends
        /// its word for "invalid" to the corresponding display-name text.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Display Name Invalid")]
        [LocalisableDefault(LocaleEnum.fr, "Nom d’affichage invalide")]
        [LocalisableDefault(LocaleEnum.es, "Nombre para mostrar No válido")]
        [LocalisableDefault(LocaleEnum.cht, "顯示名稱無效")]
        [LocalisableDefault(LocaleEnum.chs, "显示名称无效")]
        [LocalisableDefault(LocaleEnum.zh, "显示名称无效")]
        [LocalisableDefault(LocaleEnum.vi, "Tên hiển thị không hợp lệ")]
        [LocalisableDefault(LocaleEnum.de, "Anzeigename ungültig")]
        public string CreditCard_DisplayName_Invalid { get; protected set; }

        /// <summary>
        /// The fr text here ("Nom de l’affichage") differs from the fr wording inside
        /// CreditCard_DisplayName_Invalid ("Nom d’affichage"). The two properties are not derived
        /// from one another.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en, "Display Name")]
        [LocalisableDefault(LocaleEnum.fr, "Nom de l’affichage")]
        [LocalisableDefault(LocaleEnum.es, "Nombre para mostrar")]
        [LocalisableDefault(LocaleEnum.cht, "顯示名稱")]
        [LocalisableDefault(LocaleEnum.chs, "显示名称")]
        [LocalisableDefault(LocaleEnum.zh, "显示名称")]
        [LocalisableDefault(LocaleEnum.vi, "Tên hiển thị")]
        [LocalisableDefault(LocaleEnum.de, "Anzeigename")]
        public string CreditCard_DisplayName { get; protected set; }
        #endregion
    }
}

/*
 * Declares the session, site-details and tab texts of LocalisationRepositoryBase as public string
 * properties with protected setters, so only this class and types derived from it can assign them.
 * Each property carries eight LocalisableDefault attributes, one for each LocaleEnum value used
 * here, and each attribute pairs a locale with that locale's default text. This part of the class
 * holds no logic. It neither reads the attributes nor assigns the properties, so the values come
 * from whatever code uses the protected setters. The alias fixes which enum the name LocaleEnum
 * resolves to in this file.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.CommonLib.Extensions;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        #region Session

        /// <summary>
        /// Every localisable property here carries one LocalisableDefault per locale: EnGb, Es,
        /// FrFr, ZhCn, ZhTw, ZhHk, VintVn and DeDe. A new property in this region should keep the
        /// same eight entries so that no locale is left without a default.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "Accept Terms")]
        [LocalisableDefault(LocaleEnum.Es, "Aceptar Términos")]
        [LocalisableDefault(LocaleEnum.FrFr, "Accepter les conditions")]
        [LocalisableDefault(LocaleEnum.ZhCn, "接受条款")]
        [LocalisableDefault(LocaleEnum.ZhTw, "接受條款")]
        [LocalisableDefault(LocaleEnum.ZhHk, "接受条款")]
        [LocalisableDefault(LocaleEnum.VintVn, "Chấp nhận các điều khoản")]
        [LocalisableDefault(LocaleEnum.DeDe, "Akzeptieren Sie die Bedingungen")]
        public string Error_Terms { get; protected set; }

        /// <summary>
        /// This text matches Validation_Progress in every locale, yet the two are separate
        /// properties. Changing the wording of one leaves the other as it was.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.Es, "Espera...")]
        [LocalisableDefault(LocaleEnum.FrFr, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.ZhCn, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.ZhTw, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.ZhHk, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.VintVn, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.DeDe, "Bitte warten...")]
        public string SiteDetails_Load_PleaseWait { get; protected set; }

        /// <summary>
        /// The label is upper case in every Latin-script locale, which is not true of all the Tab_
        /// texts below. The ZhHk text here, as in every property of this file, is the same string
        /// as the ZhCn text, while ZhTw has its own. Rewording the ZhCn entry therefore leaves ZhHk
        /// as it was unless both attributes are changed.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "MAKE RESERVATION")]
        [LocalisableDefault(LocaleEnum.Es, "HACER RESERVAR")]
        [LocalisableDefault(LocaleEnum.FrFr, "FAIRE LA RÉSERVATION")]
        [LocalisableDefault(LocaleEnum.ZhCn, "进行预订")]
        [LocalisableDefault(LocaleEnum.ZhTw, "進行預訂")]
        [LocalisableDefault(LocaleEnum.ZhHk, "进行预订")]
        [LocalisableDefault(LocaleEnum.VintVn, "ĐẶT PHÒNG")]
        [LocalisableDefault(LocaleEnum.DeDe, "BUCHUNG VORNEHMEN")]
        public string SiteDetails_Booking_Button { get; protected set; }

        /// <summary>
        /// The Tab_ texts are upper case in English, Spanish, Vietnamese and German, while some
        /// French ones are lower case. Any change of case has to be made in each attribute, because
        /// nothing here converts the case.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "HOME")]
        [LocalisableDefault(LocaleEnum.Es, "HOGAR")]
        [LocalisableDefault(LocaleEnum.FrFr, "domicile")]
        [LocalisableDefault(LocaleEnum.ZhCn, "家")]
        [LocalisableDefault(LocaleEnum.ZhTw, "家")]
        [LocalisableDefault(LocaleEnum.ZhHk, "家")]
        [LocalisableDefault(LocaleEnum.VintVn, "NHÀ")]
        [LocalisableDefault(LocaleEnum.DeDe, "HEIM")]
        public string Tab_Home { get; protected set; }

        /// <summary>
        /// The property name says Booking while the English text reads RESERVE. Other code refers
        /// to the property name, so the wording can change without renaming it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "RESERVE")]
        [LocalisableDefault(LocaleEnum.Es, "RESERVAR")]
        [LocalisableDefault(LocaleEnum.FrFr, "réservation")]
        [LocalisableDefault(LocaleEnum.ZhCn, "预订")]
        [LocalisableDefault(LocaleEnum.ZhTw, "預訂")]
        [LocalisableDefault(LocaleEnum.ZhHk, "预订")]
        [LocalisableDefault(LocaleEnum.VintVn, "ĐẶT CHỖ")]
        [LocalisableDefault(LocaleEnum.DeDe, "BUCHUNG")]
        public string Tab_Booking { get; protected set; }

        /// <summary>
        /// Unlike Tab_Home, Tab_Booking and Tab_Payment, the FrFr default here is upper case, as it
        /// is for Tab_Permit and Tab_Help. Bringing the French tab labels into one case means
        /// choosing a case and editing each of those attributes by hand.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "FIND US")]
        [LocalisableDefault(LocaleEnum.Es, "ENCONTRAR EE.UU.")]
        [LocalisableDefault(LocaleEnum.FrFr, "TROUVEZ-NOUS")]
        [LocalisableDefault(LocaleEnum.ZhCn, "找到我们")]
        [LocalisableDefault(LocaleEnum.ZhTw, "找到我們")]
        [LocalisableDefault(LocaleEnum.ZhHk, "找到我们")]
        [LocalisableDefault(LocaleEnum.VintVn, "TÌM CHÚNG TÔI")]
        [LocalisableDefault(LocaleEnum.DeDe, "FINDEN SIE UNS")]
        public string Tab_FindUs { get; protected set; }

        /// <summary>
        /// The three Chinese defaults are the same string here, so ZhCn, ZhTw and ZhHk show
        /// identical text. The FrFr default is lower case, matching Tab_Home and Tab_Booking but
        /// not Tab_FindUs.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "PAYMENT")]
        [LocalisableDefault(LocaleEnum.Es, "PAGO")]
        [LocalisableDefault(LocaleEnum.FrFr, "paiement")]
        [LocalisableDefault(LocaleEnum.ZhCn, "付款")]
        [LocalisableDefault(LocaleEnum.ZhTw, "付款")]
        [LocalisableDefault(LocaleEnum.ZhHk, "付款")]
        [LocalisableDefault(LocaleEnum.VintVn, "THANH TOÁN")]
        [LocalisableDefault(LocaleEnum.DeDe, "ZAHLUNG")]
        public string Tab_Payment { get; protected set; }

        /// <summary>
        /// Here ZhTw has its own text and differs from ZhCn and ZhHk, which share one string. A
        /// change to the Chinese wording needs two separate edits: one for ZhTw and one for the
        /// ZhCn and ZhHk pair.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "PERMIT")]
        [LocalisableDefault(LocaleEnum.Es, "PERMITIR")]
        [LocalisableDefault(LocaleEnum.FrFr, "PERMETTRE")]
        [LocalisableDefault(LocaleEnum.ZhCn, "许可证")]
        [LocalisableDefault(LocaleEnum.ZhTw, "許可證")]
        [LocalisableDefault(LocaleEnum.ZhHk, "许可证")]
        [LocalisableDefault(LocaleEnum.VintVn, "CHO PHÉP")]
        [LocalisableDefault(LocaleEnum.DeDe, "ERLAUBEN")]
        public string Tab_Permit { get; protected set; }

        /// <summary>
        /// The VintVn default is the longest of the Tab_ texts, at five words against two in EnGb.
        /// Any change to tab wording should be checked against this entry as well as the English
        /// one.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "HELP NOW")]
        [LocalisableDefault(LocaleEnum.Es, "AYUDA AHORA")]
        [LocalisableDefault(LocaleEnum.FrFr, "AIDEZ MAINTENANT")]
        [LocalisableDefault(LocaleEnum.ZhCn, "立即帮助")]
        [LocalisableDefault(LocaleEnum.ZhTw, "立即説明")]
        [LocalisableDefault(LocaleEnum.ZhHk, "立即帮助")]
        [LocalisableDefault(LocaleEnum.VintVn, "TRỢ GIÚP NGAY BÂY GIỜ")]
        [LocalisableDefault(LocaleEnum.DeDe, "JETZT HELFEN")]
        public string Tab_Help { get; protected set; }

        /// <summary>
        /// The name Session_NotFound and its message describe a session that cannot be found. It is
        /// kept apart from Error_Terms, which holds the terms acceptance text.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "Cannot find Session")]
        [LocalisableDefault(LocaleEnum.Es, "No se puede encontrar sesión")]
        [LocalisableDefault(LocaleEnum.FrFr, "Impossible de trouver session")]
        [LocalisableDefault(LocaleEnum.ZhCn, "找不到会话")]
        [LocalisableDefault(LocaleEnum.ZhTw, "找不到會話")]
        [LocalisableDefault(LocaleEnum.ZhHk, "找不到会话")]
        [LocalisableDefault(LocaleEnum.VintVn, "Không thể tìm thấy Phiên")]
        [LocalisableDefault(LocaleEnum.DeDe, "Sitzung kann nicht gefunden werden")]
        public string Session_NotFound { get; protected set; }

        /// <summary>
        /// The text is a plain heading with no format placeholder such as {0}. Passing it to
        /// string.Format with an amount would return it unchanged, so any cost value has to be
        /// shown apart from this string.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "Total Cost")]
        [LocalisableDefault(LocaleEnum.Es, "Costo total")]
        [LocalisableDefault(LocaleEnum.FrFr, "Coût total")]
        [LocalisableDefault(LocaleEnum.ZhCn, "总成本")]
        [LocalisableDefault(LocaleEnum.ZhTw, "總成本")]
        [LocalisableDefault(LocaleEnum.ZhHk, "总成本")]
        [LocalisableDefault(LocaleEnum.VintVn, "Tổng chi phí")]
        [LocalisableDefault(LocaleEnum.DeDe, "Gesamtkosten")]
        public string Session_CostHeading { get; protected set; }

        /// <summary>
        /// Case differs across locales here. FrFr is lower case, and Es is capitalised, while Es
        /// and FrFr are both lower case in Session_EndHeading. Matching the pair's case means
        /// editing attributes on both properties.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "Start")]
        [LocalisableDefault(LocaleEnum.Es, "Comienzo")]
        [LocalisableDefault(LocaleEnum.FrFr, "commencer")]
        [LocalisableDefault(LocaleEnum.ZhCn, "开始")]
        [LocalisableDefault(LocaleEnum.ZhTw, "開始")]
        [LocalisableDefault(LocaleEnum.ZhHk, "开始")]
        [LocalisableDefault(LocaleEnum.VintVn, "Bắt đầu")]
        [LocalisableDefault(LocaleEnum.DeDe, "Anfangen")]
        public string Session_StartHeading { get; protected set; }

        /// <summary>
        /// Session_StartHeading and Session_EndHeading are a pair of headings. Their wording and
        /// case should be kept alike in each locale when either one changes.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "End")]
        [LocalisableDefault(LocaleEnum.Es, "fin")]
        [LocalisableDefault(LocaleEnum.FrFr, "fin")]
        [LocalisableDefault(LocaleEnum.ZhCn, "结束")]
        [LocalisableDefault(LocaleEnum.ZhTw, "結束")]
        [LocalisableDefault(LocaleEnum.ZhHk, "结束")]
        [LocalisableDefault(LocaleEnum.VintVn, "Kết thúc")]
        [LocalisableDefault(LocaleEnum.DeDe, "Ende")]
        public string Session_EndHeading { get; protected set; }

        /// <summary>
        /// Session_ResendReceipt, Session_AddMoreTime and Session_Transfer are upper case in every
        /// Latin-script locale. Because that case sits in the strings, a new locale added to one of
        /// them needs its text written in capitals to match.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "RESEND RECEIPT")]
        [LocalisableDefault(LocaleEnum.Es, "REENVIAR RECIBO")]
        [LocalisableDefault(LocaleEnum.FrFr, "RENVOYER LE REÇU")]
        [LocalisableDefault(LocaleEnum.ZhCn, "重新发送收据")]
        [LocalisableDefault(LocaleEnum.ZhTw, "重新發送收據")]
        [LocalisableDefault(LocaleEnum.ZhHk, "重新发送收据")]
        [LocalisableDefault(LocaleEnum.VintVn, "GỬI LẠI BIÊN LAI")]
        [LocalisableDefault(LocaleEnum.DeDe, "QUITTUNG ERNEUT SENDEN")]
        public string Session_ResendReceipt { get; protected set; }

        /// <summary>
        /// The text is a fixed label with no placeholder for a duration or amount. Any length of
        /// time the screen offers is not carried by this string.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "ADD MORE TIME")]
        [LocalisableDefault(LocaleEnum.Es, "AÑADIR MÁS TIEMPO")]
        [LocalisableDefault(LocaleEnum.FrFr, "AJOUTER PLUS DE TEMPS")]
        [LocalisableDefault(LocaleEnum.ZhCn, "添加更多时间")]
        [LocalisableDefault(LocaleEnum.ZhTw, "添加更多時間")]
        [LocalisableDefault(LocaleEnum.ZhHk, "添加更多时间")]
        [LocalisableDefault(LocaleEnum.VintVn, "THÊM THỜI GIAN")]
        [LocalisableDefault(LocaleEnum.DeDe, "FÜGEN SIE MEHR ZEIT HINZU")]
        public string Session_AddMoreTime { get; protected set; }

        /// <summary>
        /// This is a separate property from SessionTransfer_Heading and SessionTransfer_PopupTitle,
        /// whose EnGb text "Session Transfer" is in mixed case. Editing this upper-case label
        /// changes neither of those, and editing either of them leaves this one as it is.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "SESSION TRANSFER")]
        [LocalisableDefault(LocaleEnum.Es, "TRANSFERIR SESION")]
        [LocalisableDefault(LocaleEnum.FrFr, "TRANSFERT DE SESSION")]
        [LocalisableDefault(LocaleEnum.ZhCn, "会话传输")]
        [LocalisableDefault(LocaleEnum.ZhTw, "會話傳輸")]
        [LocalisableDefault(LocaleEnum.ZhHk, "会话传输")]
        [LocalisableDefault(LocaleEnum.VintVn, "CHUYỂN PHIÊN")]
        [LocalisableDefault(LocaleEnum.DeDe, "ÜBERTRAGUNG VON SITZUNGEN")]
        public string Session_Transfer { get; protected set; }

        /// <summary>
        /// The Es and FrFr defaults are lower case while EnGb, VintVn and DeDe are upper case. This
        /// property is distinct from Validation_Progress, which holds the wait text for the same
        /// screen.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "VALIDATION")]
        [LocalisableDefault(LocaleEnum.Es, "validación")]
        [LocalisableDefault(LocaleEnum.FrFr, "validation")]
        [LocalisableDefault(LocaleEnum.ZhCn, "验证")]
        [LocalisableDefault(LocaleEnum.ZhTw, "驗證")]
        [LocalisableDefault(LocaleEnum.ZhHk, "验证")]
        [LocalisableDefault(LocaleEnum.VintVn, "XÁC NHẬN")]
        [LocalisableDefault(LocaleEnum.DeDe, "VALIDIERUNG")]
        public string Session_Validation { get; protected set; }

        /// <summary>
        /// This has the same eight defaults as SiteDetails_Load_PleaseWait. Being its own property
        /// lets the validation screen text be changed separately from the site details loading
        /// text.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnGb, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.Es, "Espera...")]
        [LocalisableDefault(LocaleEnum.FrFr, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.ZhCn, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.ZhTw, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.ZhHk, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.VintVn, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.DeDe, "Bitte warten...")]
        public string Validation_Progress { get; protected set; }

        #endregion

    }

}

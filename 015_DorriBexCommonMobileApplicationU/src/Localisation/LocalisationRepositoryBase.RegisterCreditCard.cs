/*
 * Declares one part of the partial localisation class: string properties for the payment-card step
 * of registration, the card-field validation messages, the password-recovery screen and a sign-in
 * wait message. Each property is an auto-implemented public string with a protected setter, so
 * only this class and classes derived from it can assign it. Until something assigns it, a
 * property reads as null, because that is the default for a string auto-property. Each property
 * also carries one LocalisableDefault attribute per listed LocaleEnum value, pairing that locale
 * with a default text. Eight locales are listed on every property here: United Kingdom, Spain,
 * France, China, Taiwan, Singapore, Vietnam and Germany. Because the same attribute is repeated on
 * one member, the attribute type must allow multiple uses. The file holds no logic of its own, so
 * adding or changing a text here means editing only the attributes.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

using Attributes;
using TransportLib.Enumerations;
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;

    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Heading for asking payment info
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Payment Information")]
        [LocalisableDefault(LocaleEnum.spain, "Información de pago")]
        [LocalisableDefault(LocaleEnum.france, "Informations sur les paiements")]
        [LocalisableDefault(LocaleEnum.china, "付款信息")]
        [LocalisableDefault(LocaleEnum.taiwan, "付款資訊")]
        [LocalisableDefault(LocaleEnum.singapore, "付款信息")]
        [LocalisableDefault(LocaleEnum.vietnam, "Thông tin thanh toán")]
        [LocalisableDefault(LocaleEnum.germany, "Zahlungsinformationen")]
        public string Login_Register_Page6_Instructions { get; protected set; }

        /// <summary>
        /// REGISTER
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "REGISTER")]
        [LocalisableDefault(LocaleEnum.spain, "registro")]
        [LocalisableDefault(LocaleEnum.france, "registre")]
        [LocalisableDefault(LocaleEnum.china, "注册")]
        [LocalisableDefault(LocaleEnum.taiwan, "註冊")]
        [LocalisableDefault(LocaleEnum.singapore, "注册")]
        [LocalisableDefault(LocaleEnum.vietnam, "ĐĂNG KÝ")]
        [LocalisableDefault(LocaleEnum.germany, "REGISTRIEREN")]
        public string Login_Register_Page6_Next_Button { get; protected set; }

        /// <summary>
        /// ADD VEHICLE LATER
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "ADD VEHICLE LATER")]
        [LocalisableDefault(LocaleEnum.spain, "AÑADIR VEHÍCULO MÁS TARDE")]
        [LocalisableDefault(LocaleEnum.france, "AJOUTER UN VÉHICULE PLUS TARD")]
        [LocalisableDefault(LocaleEnum.china, "稍后添加车辆")]
        [LocalisableDefault(LocaleEnum.taiwan, "稍後添加車輛")]
        [LocalisableDefault(LocaleEnum.singapore, "稍后添加车辆")]
        [LocalisableDefault(LocaleEnum.vietnam, "THÊM XE SAU")]
        [LocalisableDefault(LocaleEnum.germany, "FAHRZEUG SPÄTER HINZUFÜGEN")]
        public string Login_Register_Page6_Skip_Button { get; protected set; }

        /// <summary>
        /// Card Number
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Card Number")]
        [LocalisableDefault(LocaleEnum.spain, "Número de tarjeta")]
        [LocalisableDefault(LocaleEnum.france, "Numéro de carte")]
        [LocalisableDefault(LocaleEnum.china, "卡号")]
        [LocalisableDefault(LocaleEnum.taiwan, "卡號")]
        [LocalisableDefault(LocaleEnum.singapore, "卡号")]
        [LocalisableDefault(LocaleEnum.vietnam, "Số thẻ")]
        [LocalisableDefault(LocaleEnum.germany, "Kartennummer")]
        public string CreditCard_CardNumber { get; protected set; }

        /// <summary>
        /// CVV
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "CVV")]
        [LocalisableDefault(LocaleEnum.spain, "CVV")]
        [LocalisableDefault(LocaleEnum.france, "CVV (en)")]
        [LocalisableDefault(LocaleEnum.china, "商用车")]
        [LocalisableDefault(LocaleEnum.taiwan, "商用車")]
        [LocalisableDefault(LocaleEnum.singapore, "商用车")]
        [LocalisableDefault(LocaleEnum.vietnam, "CVV")]
        [LocalisableDefault(LocaleEnum.germany, "CVV")]
        public string CreditCard_CVV { get; protected set; }

        /// <summary>
        /// Expiry
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Expiry")]
        [LocalisableDefault(LocaleEnum.spain, "expiración")]
        [LocalisableDefault(LocaleEnum.france, "expiration")]
        [LocalisableDefault(LocaleEnum.china, "满期")]
        [LocalisableDefault(LocaleEnum.taiwan, "滿期")]
        [LocalisableDefault(LocaleEnum.singapore, "满期")]
        [LocalisableDefault(LocaleEnum.vietnam, "Hết hạn")]
        [LocalisableDefault(LocaleEnum.germany, "Ablauf")]
        public string CreditCard_Expiry { get; protected set; }

        /// <summary>
        /// Name On Card
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Name On Card")]
        [LocalisableDefault(LocaleEnum.spain, "Nombre en la tarjeta")]
        [LocalisableDefault(LocaleEnum.france, "Nom sur la carte")]
        [LocalisableDefault(LocaleEnum.china, "卡片上的名字")]
        [LocalisableDefault(LocaleEnum.taiwan, "卡片上的名字")]
        [LocalisableDefault(LocaleEnum.singapore, "卡片上的名字")]
        [LocalisableDefault(LocaleEnum.vietnam, "Tên trên thẻ")]
        [LocalisableDefault(LocaleEnum.germany, "Name auf der Karte")]
        public string CreditCard_NameOnCard { get; protected set; }

        /// <summary>
        /// Unlike its neighbours, this property has no summary comment, and its eight
        /// LocalisableDefault attributes give the same text for every locale. That means picking
        /// any listed locale yields an identical default for this property. The matching heading
        /// further down follows the same pattern. A LocaleEnum member that is not listed here has
        /// no declared default on this property unless an attribute line for that member is added.
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "")]
        [LocalisableDefault(LocaleEnum.spain, "")]
        [LocalisableDefault(LocaleEnum.france, "")]
        [LocalisableDefault(LocaleEnum.china, "")]
        [LocalisableDefault(LocaleEnum.taiwan, "")]
        [LocalisableDefault(LocaleEnum.singapore, "")]
        [LocalisableDefault(LocaleEnum.vietnam, "")]
        [LocalisableDefault(LocaleEnum.germany, "")]
        public string Login_Register_Page5_Instructions_Detail { get; protected set; }

        /// <summary>
        /// CardNumber Invalid
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "CardNumber Invalid")]
        [LocalisableDefault(LocaleEnum.spain, "CardNumber Inválido")]
        [LocalisableDefault(LocaleEnum.france, "CardNumber Invalide")]
        [LocalisableDefault(LocaleEnum.china, "卡号无效")]
        [LocalisableDefault(LocaleEnum.taiwan, "卡號無效")]
        [LocalisableDefault(LocaleEnum.singapore, "卡号无效")]
        [LocalisableDefault(LocaleEnum.vietnam, "Số thẻ không hợp lệ")]
        [LocalisableDefault(LocaleEnum.germany, "Kartennummer ungültig")]
        public string CreditCard_CardNumber_Invalid { get; protected set; }

        /// <summary>
        /// Expiry Invalid
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Expiry Invalid")]
        [LocalisableDefault(LocaleEnum.spain, "Caducidad no válida")]
        [LocalisableDefault(LocaleEnum.france, "Expiration invalide")]
        [LocalisableDefault(LocaleEnum.china, "过期无效")]
        [LocalisableDefault(LocaleEnum.taiwan, "過期無效")]
        [LocalisableDefault(LocaleEnum.singapore, "过期无效")]
        [LocalisableDefault(LocaleEnum.vietnam, "Hết hạn không hợp lệ")]
        [LocalisableDefault(LocaleEnum.germany, "Ablaufdatum ungültig")]
        public string CreditCard_Expiry_Invalid { get; protected set; }

        /// <summary>
        /// Like the detail property above, this heading has no summary comment, and each listed
        /// locale is paired with the same default text. Changing the text for one language
        /// therefore means editing only that locale's attribute line, and the other locales keep
        /// their current value. Only this class or a derived class can replace the value at run
        /// time, because the setter is protected.
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "")]
        [LocalisableDefault(LocaleEnum.spain, "")]
        [LocalisableDefault(LocaleEnum.france, "")]
        [LocalisableDefault(LocaleEnum.china, "")]
        [LocalisableDefault(LocaleEnum.taiwan, "")]
        [LocalisableDefault(LocaleEnum.singapore, "")]
        [LocalisableDefault(LocaleEnum.vietnam, "")]
        [LocalisableDefault(LocaleEnum.germany, "")]
        public string Login_Register_Page5_Instructions_Detail_Heading { get; protected set; }

        /// <summary>
        /// Name On Card Invalid
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Name On Card Invalid")]
        [LocalisableDefault(LocaleEnum.spain, "Nombre en la tarjeta no válida")]
        [LocalisableDefault(LocaleEnum.france, "Nom sur carte invalide")]
        [LocalisableDefault(LocaleEnum.china, "卡上的姓名无效")]
        [LocalisableDefault(LocaleEnum.taiwan, "卡上的姓名無效")]
        [LocalisableDefault(LocaleEnum.singapore, "卡上的姓名无效")]
        [LocalisableDefault(LocaleEnum.vietnam, "Tên trên thẻ không hợp lệ")]
        [LocalisableDefault(LocaleEnum.germany, "Name auf Karte ungültig")]
        public string CreditCard_NameOnCard_Invalid { get; protected set; }

        /// <summary>
        /// CVV Invalid
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "CVV Invalid")]
        [LocalisableDefault(LocaleEnum.spain, "CVV inválido")]
        [LocalisableDefault(LocaleEnum.france, "CVV Invalide")]
        [LocalisableDefault(LocaleEnum.china, "CVV 无效")]
        [LocalisableDefault(LocaleEnum.taiwan, "CVV 無效")]
        [LocalisableDefault(LocaleEnum.singapore, "CVV 无效")]
        [LocalisableDefault(LocaleEnum.vietnam, "CVV không hợp lệ")]
        [LocalisableDefault(LocaleEnum.germany, "CVV Ungültig")]
        public string CreditCard_CVV_Invalid { get; protected set; }

        /// <summary>
        /// SEND
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "SEND")]
        [LocalisableDefault(LocaleEnum.spain, "Enviar")]
        [LocalisableDefault(LocaleEnum.france, "Envoyer")]
        [LocalisableDefault(LocaleEnum.china, "发送")]
        [LocalisableDefault(LocaleEnum.taiwan, "發送")]
        [LocalisableDefault(LocaleEnum.singapore, "发送")]
        [LocalisableDefault(LocaleEnum.vietnam, "GỬI")]
        [LocalisableDefault(LocaleEnum.germany, "SENDEN")]
        public string Login_ForgotPassword_Next_Button { get; protected set; }

        /// <summary>
        /// Forgot your password?
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Forgot your password?")]
        [LocalisableDefault(LocaleEnum.spain, "¿Olvidaste tu contraseña?")]
        [LocalisableDefault(LocaleEnum.france, "Vous avez oublié votre mot de passe ?")]
        [LocalisableDefault(LocaleEnum.china, "忘记密码？")]
        [LocalisableDefault(LocaleEnum.taiwan, "忘記密碼？")]
        [LocalisableDefault(LocaleEnum.singapore, "忘记密码？")]
        [LocalisableDefault(LocaleEnum.vietnam, "Quên Mật khẩu?")]
        [LocalisableDefault(LocaleEnum.germany, "Passwort vergessen?")]
        public string Login_ForgotPassword_IconHeading { get; protected set; }

        /// <summary>
        /// TYPE YOUR EMAIL
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "TYPE YOUR EMAIL")]
        [LocalisableDefault(LocaleEnum.spain, "ESCRIBA SU CORREO ELECTRÓNICO")]
        [LocalisableDefault(LocaleEnum.france, "TAPEZ VOTRE E-MAIL")]
        [LocalisableDefault(LocaleEnum.china, "输入您的电子邮件")]
        [LocalisableDefault(LocaleEnum.taiwan, "輸入您的電子郵件")]
        [LocalisableDefault(LocaleEnum.singapore, "输入您的电子邮件")]
        [LocalisableDefault(LocaleEnum.vietnam, "NHẬP EMAIL CỦA BẠN")]
        [LocalisableDefault(LocaleEnum.germany, "GEBEN SIE IHRE E-MAIL-ADRESSE EIN")]
        public string Login_ForgotPassword_Email { get; protected set; }

        /// <summary>
        /// Hello
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Hello")]
        [LocalisableDefault(LocaleEnum.spain, "Hola")]
        [LocalisableDefault(LocaleEnum.france, "Bonjour")]
        [LocalisableDefault(LocaleEnum.china, "你好")]
        [LocalisableDefault(LocaleEnum.taiwan, "你好")]
        [LocalisableDefault(LocaleEnum.singapore, "你好")]
        [LocalisableDefault(LocaleEnum.vietnam, "Xin chào")]
        [LocalisableDefault(LocaleEnum.germany, "Hallo")]
        public string Login_ForgotPassword_Heading { get; protected set; }

        /// <summary>
        /// Please Wait...
        /// </summary>
        [LocalisableDefault(LocaleEnum.unitedKingdom, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.spain, "Espera...")]
        [LocalisableDefault(LocaleEnum.france, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.china, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.taiwan, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.singapore, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.vietnam, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.germany, "Bitte warten...")]
        public string Login_SignIn_PleaseWait { get; protected set; }
    }

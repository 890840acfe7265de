using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
/// <summary>
/// LocalisationRepository Base class.
/// </summary>

using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation {
    /// <summary>
    /// The LocalisationRepository base class..
    /// </summary>
    public partial class LocalisationRepositoryBase {
        #region Menu

        /// <summary>Gets the Menu Item - App Info.</summary>
        [LocalisableDefault(LocaleEnum.UK, "APP INFO")]
        [LocalisableDefault(LocaleEnum.ES, "INFORMACIÓN DE LA APLICACIÓN")]
        [LocalisableDefault(LocaleEnum.FR, "APP INFO")]
        [LocalisableDefault(LocaleEnum.VN, "THÔNG TIN ỨNG DỤNG")]
        [LocalisableDefault(LocaleEnum.CN, "应用信息")]
        [LocalisableDefault(LocaleEnum.HK, "應用資訊")]
        [LocalisableDefault(LocaleEnum.DE, "APP-INFORMATIONEN")]
        [LocalisableDefault(LocaleEnum.CN2, "应用信息")]
        public string Menu_AppInfo { get; protected set; }

        /// <summary>Gets the Menu Item - Debug.</summary>
        [LocalisableDefault(LocaleEnum.UK, "DEBUG")]
        [LocalisableDefault(LocaleEnum.ES, "DEPURAR")]
        [LocalisableDefault(LocaleEnum.FR, "DÉBOGUER")]
        [LocalisableDefault(LocaleEnum.VN, "GỠ LỖI")]
        [LocalisableDefault(LocaleEnum.CN, "调试")]
        [LocalisableDefault(LocaleEnum.HK, "調試")]
        [LocalisableDefault(LocaleEnum.DE, "DEBUGGEN")]
        [LocalisableDefault(LocaleEnum.CN2, "调试")]
        public string Menu_Debug { get; protected set; }

        /// <summary>Gets the Menu Item - Log Out.</summary>
        [LocalisableDefault(LocaleEnum.UK, "LOG OUT")]
        [LocalisableDefault(LocaleEnum.ES, "CERRAR SESIÓN")]
        [LocalisableDefault(LocaleEnum.FR, "SE DÉCONNECTER")]
        [LocalisableDefault(LocaleEnum.VN, "ĐĂNG XUẤT")]
        [LocalisableDefault(LocaleEnum.CN, "注销")]
        [LocalisableDefault(LocaleEnum.HK, "註銷")]
        [LocalisableDefault(LocaleEnum.DE, "AUSLOGGEN")]
        [LocalisableDefault(LocaleEnum.CN2, "注销")]
        public string Menu_LogOut { get; protected set; }

        /// <summary>Gets the Menu Item - Vehicle.</summary>
        [LocalisableDefault(LocaleEnum.UK, "VEHICLES")]
        [LocalisableDefault(LocaleEnum.ES, "VEHÍCULOS")]
        [LocalisableDefault(LocaleEnum.FR, "VÉHICULE")]
        [LocalisableDefault(LocaleEnum.VN, "XE CỘ")]
        [LocalisableDefault(LocaleEnum.CN, "车辆")]
        [LocalisableDefault(LocaleEnum.HK, "車輛")]
        [LocalisableDefault(LocaleEnum.DE, "FAHRZEUGE")]
        [LocalisableDefault(LocaleEnum.CN2, "车辆")]
        public string Menu_Vehicle { get; protected set; }

        /// <summary>Gets the Menu Item - Payment.</summary>
        [LocalisableDefault(LocaleEnum.UK, "PAYMENTS")]
        [LocalisableDefault(LocaleEnum.ES, "PAGOS")]
        [LocalisableDefault(LocaleEnum.FR, "PAIEMENTS")]
        [LocalisableDefault(LocaleEnum.VN, "THANH TOÁN")]
        [LocalisableDefault(LocaleEnum.CN, "付款")]
        [LocalisableDefault(LocaleEnum.HK, "付款")]
        [LocalisableDefault(LocaleEnum.DE, "ZAHLUNGEN")]
        [LocalisableDefault(LocaleEnum.CN2, "付款")]
        public string Menu_Payment { get; protected set; }

        /// <summary>Gets the Menu Item - Violations.</summary>
        [LocalisableDefault(LocaleEnum.UK, "VIOLATIONS")]
        [LocalisableDefault(LocaleEnum.ES, "VIOLACIONES")]
        [LocalisableDefault(LocaleEnum.FR, "VIOLATIONS")]
        [LocalisableDefault(LocaleEnum.VN, "VI PHẠM")]
        [LocalisableDefault(LocaleEnum.DE, "VERLETZUNGEN")]
        [LocalisableDefault(LocaleEnum.CN, "违反")]
        [LocalisableDefault(LocaleEnum.CN2, "违反")]
        [LocalisableDefault(LocaleEnum.HK, "違反")]
        public string Menu_Violations { get; protected set; }
        #endregion Menu

        #region Login

        /// <summary>Gets the Login - Instructions.</summary>
        [LocalisableDefault(LocaleEnum.UK, "CONTACTLESS PARKING")]
        [LocalisableDefault(LocaleEnum.ES, "APARCAMIENTO SIN CONTACTO")]
        [LocalisableDefault(LocaleEnum.FR, "STATIONNEMENT SANS CONTACT")]
        [LocalisableDefault(LocaleEnum.VN, "BÃI ĐẬU XE KHÔNG TIẾP XÚC")]
        [LocalisableDefault(LocaleEnum.CN, "非接触式停车")]
        [LocalisableDefault(LocaleEnum.HK, "非接觸式停車")]
        [LocalisableDefault(LocaleEnum.CN2, "非接触式停车")]
        [LocalisableDefault(LocaleEnum.DE, "KONTAKTLOSES PARKEN")]
        public string Login_Instructions { get; protected set; }

        /// <summary>Gets the Login - Email.</summary>
        [LocalisableDefault(LocaleEnum.UK, "EMAIL")]
        [LocalisableDefault(LocaleEnum.ES, "CORREO ELECTRÓNICO")]
        [LocalisableDefault(LocaleEnum.FR, "Messagerie électronique")]
        [LocalisableDefault(LocaleEnum.VN, "EMAIL")]
        [LocalisableDefault(LocaleEnum.CN, "电子邮件")]
        [LocalisableDefault(LocaleEnum.HK, "電子郵件")]
        [LocalisableDefault(LocaleEnum.CN2, "电子邮件")]
        [LocalisableDefault(LocaleEnum.DE, "E-MAIL")]
        public string Login_Email { get; protected set; }

        /// <summary>Gets the Login - Password.</summary>
        [LocalisableDefault(LocaleEnum.UK, "PASSWORD")]
        [LocalisableDefault(LocaleEnum.ES, "contraseña")]
        [LocalisableDefault(LocaleEnum.FR, "mot de passe")]
        [LocalisableDefault(LocaleEnum.VN, "MẬT KHẨU")]
        [LocalisableDefault(LocaleEnum.CN, "密码")]
        [LocalisableDefault(LocaleEnum.HK, "密碼")]
        [LocalisableDefault(LocaleEnum.CN2, "密码")]
        [LocalisableDefault(LocaleEnum.DE, "PASSWORT")]
        public string Login_Password { get; protected set; }

        /// <summary>Gets the Login - Forgot Password.</summary>
        [LocalisableDefault(LocaleEnum.UK, "FORGOT PASSWORD?")]
        [LocalisableDefault(LocaleEnum.ES, "¿OLVIDASTE LA CONTRASEÑA?")]
        [LocalisableDefault(LocaleEnum.FR, "MOT DE PASSE OUBLIÉ ?")]
        [LocalisableDefault(LocaleEnum.VN, "QUÊN MẬT KHẨU?")]
        [LocalisableDefault(LocaleEnum.CN, "忘记密码？")]
        [LocalisableDefault(LocaleEnum.HK, "忘記密碼？")]
        [LocalisableDefault(LocaleEnum.CN2, "忘记密码？")]
        [LocalisableDefault(LocaleEnum.DE, "PASSWORT VERGESSEN?")]
        public string Login_ForgotPassword { get; protected set; }

        /// <summary>Gets the Login - Sign In.</summary>
        [LocalisableDefault(LocaleEnum.UK, "SIGN IN")]
        [LocalisableDefault(LocaleEnum.ES, "INICIA SESIÓN")]
        [LocalisableDefault(LocaleEnum.FR, "CONNEXION")]
        [LocalisableDefault(LocaleEnum.VN, "ĐĂNG NHẬP")]
        [LocalisableDefault(LocaleEnum.CN, "登录")]
        [LocalisableDefault(LocaleEnum.HK, "登錄")]
        [LocalisableDefault(LocaleEnum.CN2, "登录")]
        [LocalisableDefault(LocaleEnum.DE, "ANMELDEN")]
        public string Login_SignIn { get; protected set; }

        /// <summary>Gets the Login - Register.</summary>
        [LocalisableDefault(LocaleEnum.UK, "DON'T HAVE AN ACCOUNT? SIGN UP")]
        [LocalisableDefault(LocaleEnum.ES, "¿NO TIENES UNA CUENTA? Únete")]
        [LocalisableDefault(LocaleEnum.FR, "VOUS N’AVEZ PAS DE COMPTE? s'enregistrer")]
        [LocalisableDefault(LocaleEnum.VN, "BẠN CHƯA CÓ TÀI KHOẢN? ĐĂNG KÝ")]
        [LocalisableDefault(LocaleEnum.CN, "没有帐户？登记")]
        [LocalisableDefault(LocaleEnum.HK, "沒有帳戶？登記")]
        [LocalisableDefault(LocaleEnum.CN2, "没有帐户？登记")]
        [LocalisableDefault(LocaleEnum.DE, "SIE HABEN NOCH KEIN KONTO? ANMELDEN")]
        public string Login_Register { get; protected set; }
        #endregion Login

        #region Login > Register

        /// <summary>Gets the Login Register Page 1 - Heading.</summary>
        [LocalisableDefault(LocaleEnum.UK, "Hello")]
        [LocalisableDefault(LocaleEnum.ES, "Hola")]
        [LocalisableDefault(LocaleEnum.FR, "Bonjour")]
        [LocalisableDefault(LocaleEnum.VN, "Xin chào")]
        [LocalisableDefault(LocaleEnum.CN, "你好")]
        [LocalisableDefault(LocaleEnum.HK, "你好")]
        [LocalisableDefault(LocaleEnum.CN2, "你好")]
        [LocalisableDefault(LocaleEnum.DE, "Hallo")]
        public string Login_Heading { get; protected set; }

        /// <summary>Gets the Login Register Page 1 - Register Heading.</summary>
        [LocalisableDefault(LocaleEnum.UK, "Register")]
        [LocalisableDefault(LocaleEnum.ES, "registro")]
        [LocalisableDefault(LocaleEnum.FR, "registre")]
        [LocalisableDefault(LocaleEnum.VN, "Đăng ký")]
        [LocalisableDefault(LocaleEnum.CN, "注册")]
        [LocalisableDefault(LocaleEnum.HK, "註冊")]
        [LocalisableDefault(LocaleEnum.CN2, "注册")]
        [LocalisableDefault(LocaleEnum.DE, "Registrieren")]
        public string Login_Register_Page1_Heading { get; protected set; }

        /// <summary>Gets the Login Register Page 1 - Instructions.</summary>
        [LocalisableDefault(LocaleEnum.UK, "Please enter the following details and hit Next")]
        [LocalisableDefault(LocaleEnum.ES, "Introduzca los siguientes detalles y pulse Siguiente")]
        [LocalisableDefault(LocaleEnum.FR, "Veuillez entrer les détails suivants et frapper Next")]
        [LocalisableDefault(LocaleEnum.VN, "Vui lòng nhập các chi tiết sau và nhấn Tiếp theo")]
        [LocalisableDefault(LocaleEnum.CN, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(LocaleEnum.HK, "請輸入以下詳細資訊並點擊下一步")]
        [LocalisableDefault(LocaleEnum.CN2, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(LocaleEnum.DE, "Bitte geben Sie die folgenden Daten ein und klicken Sie auf Weiter")]
        public string Login_Register_Page1_Instructions { get; protected set; }

        /// <summary>Gets the Login Register Page 1 - Please Wait.</summary>
        [LocalisableDefault(LocaleEnum.UK, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.ES, "Espera...")]
        [LocalisableDefault(LocaleEnum.FR, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.VN, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.CN, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.HK, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.CN2, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.DE, "Bitte warten...")]
        public string Login_Register_Page1_PleaseWait { get; protected set; }

        /// <summary>Gets the Login Register Page 1 - Next.</summary>
        [LocalisableDefault(LocaleEnum.UK, "NEXT")]
        [LocalisableDefault(LocaleEnum.ES, "próximo")]
        [LocalisableDefault(LocaleEnum.FR, "prochain")]
        [LocalisableDefault(LocaleEnum.VN, "SAU")]
        [LocalisableDefault(LocaleEnum.CN, "下一个")]
        [LocalisableDefault(LocaleEnum.HK, "下一個")]
        [LocalisableDefault(LocaleEnum.CN2, "下一个")]
        [LocalisableDefault(LocaleEnum.DE, "NÄCHSTER")]
        public string Login_Register_Page1_Next_Button { get; protected set; }

        /// <summary>Gets the Login Register Page 1 - Instructions Detail.</summary>
        [LocalisableDefault(LocaleEnum.UK, "These are the detailed instructions")]
        [LocalisableDefault(LocaleEnum.ES, "Estas son las instrucciones detalladas")]
        [LocalisableDefault(LocaleEnum.FR, "Ce sont les instructions détaillées")]
        [LocalisableDefault(LocaleEnum.VN, "Đây là những hướng dẫn chi tiết")]
        [LocalisableDefault(LocaleEnum.CN, "这些是详细说明")]
        [LocalisableDefault(LocaleEnum.HK, "這些是詳細說明")]
        [LocalisableDefault(LocaleEnum.CN2, "这些是详细说明")]
        [LocalisableDefault(LocaleEnum.DE, "Dies sind die detaillierten Anweisungen")]
        public string Login_Register_Page1_Instructions_Detail { get; protected set; }
        #endregion Login > Register
    }
}

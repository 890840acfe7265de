/*
 * Declares user-facing texts as properties of the partial LocalisationRepositoryBase class. The
 * texts cover password-reset waiting and titles, logout alerts, main-screen greetings and id
 * lines, and app info, terms and FAQ headings. Each property carries one LocalisableDefault
 * attribute per locale, pairing a LocaleEnum value with that locale's default text, and every
 * property here lists the same eight locales. The getters are public and the setters protected, so
 * any code can read a text but only this class or a derived one can assign it. Some texts hold a
 * {0} slot that a caller fills with one value before display.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Each new text follows this pattern: one attribute per LocaleEnum value, with the locale
        /// first and the literal default second. The auto-property itself has no initializer, so it
        /// stays null until something assigns it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.Spanish, "Espera...")]
        [LocalisableDefault(LocaleEnum.French, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.de_DE, "Bitte warten...")]
        public string Login_ForgotPassword_PleaseWait { get; protected set; }

        /// <summary>
        /// ZH_CN and zh_Hans_SG carry identical text in every property here. ZH_HK uses traditional
        /// characters where the scripts differ, as in the last character of this title.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Reset Password")]
        [LocalisableDefault(LocaleEnum.Spanish, "Restablecer contraseña")]
        [LocalisableDefault(LocaleEnum.French, "Réinitialiser mot de passe")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "重置密码")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "重置密碼")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "重置密码")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Đặt lại mật khẩu")]
        [LocalisableDefault(LocaleEnum.de_DE, "Passwort zurücksetzen")]
        public string Login_ForgotPassword_Response_Title { get; protected set; }

        /// <summary>
        /// The message is written in capitals in every locale whose script has case. Keep that form
        /// when editing so that the locales look alike on screen.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "SORRY YOU CAN NOT LOGOUT WITH AN OPEN SESSION")]
        [LocalisableDefault(LocaleEnum.Spanish, "LO SENTIMOS, NO PUEDE CERRAR SESIÓN CON UNA SESIÓN ABIERTA")]
        [LocalisableDefault(LocaleEnum.French, "DÉSOLÉ, VOUS NE POUVEZ PAS LOGOUT AVEC UNE SESSION OUVERTE")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "抱歉，您无法通过打开的会话注销")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "抱歉，您無法通過打開的會話註銷")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "抱歉，您无法通过打开的会话注销")]
        [LocalisableDefault(LocaleEnum.vn_VI, "RẤT TIẾC, BẠN KHÔNG THỂ ĐĂNG XUẤT VỚI MỘT PHIÊN MỞ")]
        [LocalisableDefault(LocaleEnum.de_DE, "ES TUT UNS LEID, DASS SIE SICH NICHT MIT EINER OFFENEN SITZUNG ABMELDEN KÖNNEN")]
        public string Logout_ActiveSessions_Alert_Message { get; protected set; }

        /// <summary>
        /// This title and the message below are separate properties, so each can be placed on its
        /// own part of an alert.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Logout")]
        [LocalisableDefault(LocaleEnum.Spanish, "Cerrar sesión")]
        [LocalisableDefault(LocaleEnum.French, "déconnexion")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "注销")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "註銷")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "注销")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Đăng xuất")]
        [LocalisableDefault(LocaleEnum.de_DE, "Abmeldung")]
        public string Logout_Confirmation_Alert_Title { get; protected set; }

        /// <summary>
        /// The question ends with a question mark in each locale. The Spanish text also opens with
        /// ¿, and the Chinese entries use the full-width ？.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Are you sure you want to logout?")]
        [LocalisableDefault(LocaleEnum.Spanish, "¿Está seguro de que desea cerrar sesión?")]
        [LocalisableDefault(LocaleEnum.French, "Etes-vous sûr que vous voulez logout?")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "您确定要注销吗？")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "您確定要註銷嗎？")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "您确定要注销吗？")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Bạn có chắc chắn muốn đăng xuất không?")]
        [LocalisableDefault(LocaleEnum.de_DE, "Sind Sie sicher, dass Sie sich abmelden möchten?")]
        public string Logout_Confirmation_Alert_Message { get; protected set; }

        /// <summary>
        /// This title and the message below are the two texts of one yes-or-no question about the
        /// environment to use at the next login.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Same environment login?")]
        [LocalisableDefault(LocaleEnum.Spanish, "¿El mismo inicio de sesión de entorno?")]
        [LocalisableDefault(LocaleEnum.French, "Même connexion à l’environnement ?")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "相同的环境登录？")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "相同的環境登錄？")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "相同的环境登录？")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Đăng nhập cùng một môi trường?")]
        [LocalisableDefault(LocaleEnum.de_DE, "Gleiche Umgebungsanmeldung?")]
        public string Logout_ChooseEnvironment_Alert_Title { get; protected set; }

        /// <summary>
        /// The Spanish and Chinese entries mark the question the same way as the logout
        /// confirmation above.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Do you want to login to the same environment the next time?")]
        [LocalisableDefault(LocaleEnum.Spanish, "¿Desea iniciar sesión en el mismo entorno la próxima vez?")]
        [LocalisableDefault(LocaleEnum.French, "Voulez-vous vous connecter au même environnement la prochaine fois ?")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "下次是否要登录到同一环境？")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "下次是否要登錄到同一環境？")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "下次是否要登录到同一环境？")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Bạn có muốn đăng nhập vào cùng một môi trường vào lần sau không?")]
        [LocalisableDefault(LocaleEnum.de_DE, "Möchten Sie sich das nächste Mal in derselben Umgebung anmelden?")]
        public string Logout_ChooseEnvironment_Alert_Message { get; protected set; }

        /// <summary>
        /// The text has no {0} slot, so it can be shown as it stands without formatting.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Please restart the app to continue")]
        [LocalisableDefault(LocaleEnum.Spanish, "Por favor, reinicie la aplicación para continuar")]
        [LocalisableDefault(LocaleEnum.French, "S’il vous plaît redémarrer l’application pour continuer")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "请重新启动应用程序以继续")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "請重新啟動應用程式以繼續")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "请重新启动应用程序以继续")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Vui lòng khởi động lại ứng dụng để tiếp tục")]
        [LocalisableDefault(LocaleEnum.de_DE, "Bitte starten Sie die App neu, um fortzufahren")]
        public string Logout_Restart_Message { get; protected set; }

        /// <summary>
        /// {0} is the only slot and appears once in every locale. If the text is filled with
        /// string.Format and one argument, a translation containing {1} would throw a
        /// FormatException. A translation that drops {0} would silently lose the value.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Hello, {0}")]
        [LocalisableDefault(LocaleEnum.Spanish, "Hola, {0}")]
        [LocalisableDefault(LocaleEnum.French, "Bonjour, {0}")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "您好，{0}")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "您好，{0}")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "您好，{0}")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Xin chào, {0}")]
        [LocalisableDefault(LocaleEnum.de_DE, "Hallo, {0}")]
        public string Main_Heading { get; protected set; }

        /// <summary>
        /// This is the plain-colon member of the four DorriBex Id texts. Unlike the three that
        /// follow, its Chinese entries replace the leading words and end with a full-width colon
        /// and a space before {0}. de_DE writes ID with a hyphenated name.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "DorriBex Id: {0}")]
        [LocalisableDefault(LocaleEnum.Spanish, "DorriBex Id: {0}")]
        [LocalisableDefault(LocaleEnum.French, "DorriBex Id: {0}")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "邮编编号： {0}")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "郵編編號： {0}")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "邮编编号： {0}")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Id Dorribex: {0}")]
        [LocalisableDefault(LocaleEnum.de_DE, "DorriBex-ID: {0}")]
        public string Main_SubHeading { get; protected set; }

        /// <summary>
        /// The four DorriBex Id texts differ only in the mark after "Id" (":", ":-", ":=" and ";"),
        /// and that mark is the only thing that tells them apart on screen. Keep each separator as
        /// it is in every locale when editing, or two headings will read the same. The Chinese
        /// entries use the full-width colon before the mark.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "DorriBex Id:- {0}")]
        [LocalisableDefault(LocaleEnum.Spanish, "DorriBex Id:- {0}")]
        [LocalisableDefault(LocaleEnum.French, "DorriBex Id:- {0}")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "DorriBex Id：- {0}")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "DorriBex Id：- {0}")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "DorriBex Id：- {0}")]
        [LocalisableDefault(LocaleEnum.vn_VI, "DorriBex Id: - {0}")]
        [LocalisableDefault(LocaleEnum.de_DE, "DorriBex ID:- {0}")]
        public string Main_SubHeadingScanning { get; protected set; }

        /// <summary>
        /// The Chinese entries put a full-width colon before "=". vn_VI and de_DE here keep the
        /// ASCII colon and the spelling Id, unlike the de_DE entry of the ":-" variant, which uses
        /// ID.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "DorriBex Id:= {0}")]
        [LocalisableDefault(LocaleEnum.Spanish, "DorriBex Id:= {0}")]
        [LocalisableDefault(LocaleEnum.French, "DorriBex Id:= {0}")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "DorriBex Id：= {0}")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "DorriBex Id：= {0}")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "DorriBex Id：= {0}")]
        [LocalisableDefault(LocaleEnum.vn_VI, "DorriBex Id:= {0}")]
        [LocalisableDefault(LocaleEnum.de_DE, "DorriBex Id:= {0}")]
        public string Main_SubHeadingScanningWalking { get; protected set; }

        /// <summary>
        /// In the semicolon variant, the Chinese entries place {0} directly after the semicolon
        /// with no space, while every other locale keeps one space. Spacing therefore differs by
        /// locale for the same heading.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "DorriBex Id; {0}")]
        [LocalisableDefault(LocaleEnum.Spanish, "DorriBex Id; {0}")]
        [LocalisableDefault(LocaleEnum.French, "DorriBex Id; {0}")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "DorriBex Id;{0}")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "DorriBex Id;{0}")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "DorriBex Id;{0}")]
        [LocalisableDefault(LocaleEnum.vn_VI, "DorriBex Id; {0}")]
        [LocalisableDefault(LocaleEnum.de_DE, "DorriBex Id; {0}")]
        public string Main_SubHeadingWalking { get; protected set; }

        /// <summary>
        /// The Spanish and French entries start in lowercase, while the other locales are
        /// capitalised. Any casing the screen needs has to come from the text itself, because
        /// nothing in this class changes it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Close")]
        [LocalisableDefault(LocaleEnum.Spanish, "cerrar")]
        [LocalisableDefault(LocaleEnum.French, "fermer")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "关闭")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "關閉")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "关闭")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Đóng")]
        [LocalisableDefault(LocaleEnum.de_DE, "Schließen")]
        public string AppInfo_Cancel { get; protected set; }

        /// <summary>
        /// Lengths vary widely across locales, from "App Info" to the much longer Spanish phrase. A
        /// layout showing this heading must leave room for the longest entry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "App Info")]
        [LocalisableDefault(LocaleEnum.Spanish, "Información de la aplicación")]
        [LocalisableDefault(LocaleEnum.French, "Infos app")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "应用信息")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "應用資訊")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "应用信息")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Thông tin ứng dụng")]
        [LocalisableDefault(LocaleEnum.de_DE, "App-Info")]
        public string AppInfo_Heading { get; protected set; }

        /// <summary>
        /// Like the other headings in this class, this text has no {0} slot and is used as written.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "Terms")]
        [LocalisableDefault(LocaleEnum.Spanish, "letra chica")]
        [LocalisableDefault(LocaleEnum.French, "petits caractères")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "条款")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "條款")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "条款")]
        [LocalisableDefault(LocaleEnum.vn_VI, "Điều kiện")]
        [LocalisableDefault(LocaleEnum.de_DE, "Bedingungen")]
        public string Terms_Heading { get; protected set; }

        /// <summary>
        /// French and vn_VI keep the abbreviation FAQ, while Spanish and de_DE spell the phrase out
        /// in full. The width of this heading can therefore change several times over when the
        /// locale switches.
        /// </summary>
        [LocalisableDefault(LocaleEnum.USEnglish, "FAQ")]
        [LocalisableDefault(LocaleEnum.Spanish, "Preguntas más frecuentes")]
        [LocalisableDefault(LocaleEnum.French, "FAQ")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "常见问题")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "常見問題")]
        [LocalisableDefault(LocaleEnum.zh_Hans_SG, "常见问题")]
        [LocalisableDefault(LocaleEnum.vn_VI, "FAQ")]
        [LocalisableDefault(LocaleEnum.de_DE, "Häufig gestellte Fragen")]
        public string FAQ_Heading { get; protected set; }
    }
}

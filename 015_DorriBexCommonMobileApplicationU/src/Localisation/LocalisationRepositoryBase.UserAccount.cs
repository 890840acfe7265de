/*
 * Holds the display text for the user-account screens, which cover password change, email change
 * and user-details editing. Each text is a public string property on a partial class. Each
 * property carries eight LocalisableDefault attributes, one for each locale, that pair a
 * LocaleEnum value with a default string. The properties have no initializers and nothing here
 * assigns them, so each one is null until code in this class or a derived class calls its
 * protected setter. No order of calls is needed in this part. The alias makes every attribute
 * below use one specific LocaleEnum.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

public partial class LocalisationRepositoryBase
{
   
        /// <summary>
        /// Label for the new-password field of the password-change screen. Properties are named
        /// User_&lt;screen&gt;_&lt;element&gt;, and the member name is the only link between a
        /// property and its attribute set. Renaming a property therefore changes its identity for
        /// any code that looks properties up by name.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "New Password")]
        [LocalisableDefault(LocaleEnum.Spanish, "Nueva contraseña")]
        [LocalisableDefault(LocaleEnum.French, "Nouveau mot de passe")]
        [LocalisableDefault(LocaleEnum.Mandarin, "新密码")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "新密碼")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "新密码")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Mật khẩu mới")]
        [LocalisableDefault(LocaleEnum.German, "Neues Passwort")]

        public string User_PasswordChange_Password_New { get; protected set; }

        /// <summary>
        /// Label for the confirm-password field. For LocaleEnum.French, for example, the default
        /// attached here is "Confirmer le mot de passe", and the other seven locales each supply
        /// their own string the same way.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Confirm Password")]
        [LocalisableDefault(LocaleEnum.Spanish, "Confirmar contraseña")]
        [LocalisableDefault(LocaleEnum.French, "Confirmer le mot de passe")]
        [LocalisableDefault(LocaleEnum.Mandarin, "确认密码")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "確認密碼")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "确认密码")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Xác nhận mật khẩu")]
        [LocalisableDefault(LocaleEnum.German, "Passwort bestätigen")]

        public string User_PasswordChange_Password_Confirm { get; protected set; }

        /// <summary>
        /// Heading of the password-change screen. Changing a default here only changes the
        /// attribute text; a value already placed through the protected setter is not affected by
        /// it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Change Password")]
        [LocalisableDefault(LocaleEnum.Spanish, "Cambiar contraseña")]
        [LocalisableDefault(LocaleEnum.French, "Changer de mot de passe")]
        [LocalisableDefault(LocaleEnum.Mandarin, "更改密码")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "更改密碼")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "更改密码")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thay đổi mật khẩu")]
        [LocalisableDefault(LocaleEnum.German, "Passwort ändern")]

        public string User_PasswordChange_Heading { get; protected set; }

        /// <summary>
        /// Message for an invalid current password. This is the only property here named for the
        /// current password, because the shown password-change group has no label property for that
        /// field.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Current Password Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish, "Contraseña actual no válida")]
        [LocalisableDefault(LocaleEnum.French, "Mot de passe actuel invalide")]
        [LocalisableDefault(LocaleEnum.Mandarin, "当前密码无效")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "當前密碼無效")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "当前密码无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Mật khẩu hiện tại không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German, "Aktuelles Passwort ungültig")]

        public string User_PasswordChange_PasswordCurrent_Invalid { get; protected set; }

        /// <summary>
        /// Message for an invalid new password. It pairs with User_PasswordChange_Password_New
        /// above, and the two follow the same naming scheme of screen, field and state.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "New Password Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish, "Nueva contraseña no válida")]
        [LocalisableDefault(LocaleEnum.French, "Nouveau mot de passe invalide")]
        [LocalisableDefault(LocaleEnum.Mandarin, "新密码无效")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "新密碼無效")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "新密码无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Mật khẩu mới không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German, "Neues Passwort ungültig")]

        public string User_PasswordChange_PasswordNew_Invalid { get; protected set; }

        /// <summary>
        /// Message for an invalid confirmation password. If another locale value is added, each
        /// property needs its own extra attribute, because no property here inherits defaults from
        /// another.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Confirm Password Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish, "Confirmar contraseña no válida")]
        [LocalisableDefault(LocaleEnum.French, "Confirmer l’invalide du mot de passe")]
        [LocalisableDefault(LocaleEnum.Mandarin, "确认密码无效")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "確認密碼無效")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "确认密码无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Xác nhận mật khẩu không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German, "Bestätigen Sie, dass das Passwort ungültig ist")]

        public string User_PasswordChange_PasswordConfirm_Invalid { get; protected set; }

        /// <summary>
        /// Waiting text for the password-change screen. It is the same in all eight locales as
        /// User_EmailChange_PleaseWait and User_DetailsEdit_PleaseWait. Because these are three
        /// separate properties, editing one does not change the other two.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.Spanish, "Espera...")]
        [LocalisableDefault(LocaleEnum.French, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.Mandarin, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.German, "Bitte warten...")]

        public string User_PasswordChange_PleaseWait { get; protected set; }

        /// <summary>
        /// Toast shown when a password change completes. The _Toast suffix is used by each
        /// completion message in this part, namely for password, email and user details.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Password changed successfully")]
        [LocalisableDefault(LocaleEnum.Spanish, "Contraseña cambiada correctamente")]
        [LocalisableDefault(LocaleEnum.French, "Mot de passe modifié avec succès")]
        [LocalisableDefault(LocaleEnum.Mandarin, "密码更改成功")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "密碼更改成功")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "密码更改成功")]
        [LocalisableDefault(LocaleEnum.Vietnamese,"Mật khẩu đã thay đổi thành công")]
        [LocalisableDefault(LocaleEnum.German, "Passwort erfolgreich geändert")]

        public string User_PasswordChange_Complete_Toast { get; protected set; }


        /// <summary>
        /// Panel text that invites the user to change their password. It differs from
        /// User_PasswordChange_Heading in every locale; in English, for example, it reads "Change
        /// Your Password" where the heading reads "Change Password".
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Change Your Password")]
        [LocalisableDefault(LocaleEnum.Spanish, "Cambie su contraseña")]
        [LocalisableDefault(LocaleEnum.French, "Modifiez votre mot de passe")]
        [LocalisableDefault(LocaleEnum.Mandarin, "更改您的密码")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "更改您的密碼")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "更改您的密码")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thay đổi mật khẩu của bạn")]
        [LocalisableDefault(LocaleEnum.German, "Ändern Sie Ihr Passwort")]

        public string User_PasswordChange_PanelText { get; protected set; }

        /// <summary>
        /// Toast shown when an email change completes. Like every property here, its setter is
        /// protected, so code outside the class hierarchy can read it but cannot assign it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Email changed successfully")]
        [LocalisableDefault(LocaleEnum.Spanish, "Correo electrónico cambiado correctamente")]
        [LocalisableDefault(LocaleEnum.French, "E-mail changé avec succès")]
        [LocalisableDefault(LocaleEnum.Mandarin, "电子邮件已成功更改")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "電子郵件已成功更改")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "电子邮件已成功更改")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Email đã thay đổi thành công")]
        [LocalisableDefault(LocaleEnum.German, "E-Mail erfolgreich geändert")]

        public string User_EmailChange_Complete_Toast { get; protected set; }

        /// <summary>
        /// Waiting text for the email-change screen. It keeps the same defaults as the other two
        /// PleaseWait properties but can be set separately.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.Spanish, "Espera...")]
        [LocalisableDefault(LocaleEnum.French, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.Mandarin, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.German, "Bitte warten...")]

        public string User_EmailChange_PleaseWait { get; protected set; }

        /// <summary>
        /// Heading of the email-change screen. Its eight defaults are the same as those of
        /// User_EmailChange_PanelText, yet the two properties stay independent.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Change Email Address")]
        [LocalisableDefault(LocaleEnum.Spanish, "Cambiar dirección de correo electrónico")]
        [LocalisableDefault(LocaleEnum.French, "Modifier l’adresse e-mail")]
        [LocalisableDefault(LocaleEnum.Mandarin, "更改电子邮件地址")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "更改電子郵件位址")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "更改电子邮件地址")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thay đổi địa chỉ email")]
        [LocalisableDefault(LocaleEnum.German, "E-Mail-Adresse ändern")]

        public string User_EmailChange_Heading { get; protected set; }

        /// <summary>
        /// Label for the new-email-address field. This is the only input-field label in the
        /// email-change group, which has no confirmation field and no invalid-email message here.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "New Email Address")]
        [LocalisableDefault(LocaleEnum.Spanish, "Nueva dirección de correo electrónico")]
        [LocalisableDefault(LocaleEnum.French, "Nouvelle adresse e-mail")]
        [LocalisableDefault(LocaleEnum.Mandarin, "新电子邮件地址")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "新電子郵件位址")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "新电子邮件地址")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Địa chỉ email mới")]
        [LocalisableDefault(LocaleEnum.German, "Neue E-Mail-Adresse")]

        public string User_EmailChange_Email { get; protected set; }

        /// <summary>
        /// Panel text for the email-change screen. It starts with the same text as the heading, so
        /// changing one of them means editing both attribute sets if they are to stay matched.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Change Email Address")]
        [LocalisableDefault(LocaleEnum.Spanish, "Cambiar dirección de correo electrónico")]
        [LocalisableDefault(LocaleEnum.French, "Modifier l’adresse e-mail")]
        [LocalisableDefault(LocaleEnum.Mandarin, "更改电子邮件地址")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "更改電子郵件位址")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "更改电子邮件地址")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thay đổi địa chỉ email")]
        [LocalisableDefault(LocaleEnum.German, "E-Mail-Adresse ändern")]

        public string User_EmailChange_PanelText { get; protected set; }

        /// <summary>
        /// Text of the button that moves the email change forward. The English, Vietnamese and
        /// German defaults are in capitals, and the Spanish and French ones are lower case, so the
        /// stored strings carry their own casing.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "CHANGE")]
        [LocalisableDefault(LocaleEnum.Spanish, "cambio")]
        [LocalisableDefault(LocaleEnum.French, "changement")]
        [LocalisableDefault(LocaleEnum.Mandarin, "改变")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "改變")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "改变")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "THAY ĐỔI")]
        [LocalisableDefault(LocaleEnum.German, "VERÄNDERUNG")]

        public string User_EmailChange_Next_Button  { get; protected set; }
        
     
        /// <summary>
        /// Toast shown when user details are updated. It follows the same completion-toast pattern
        /// as the password and email groups.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "User Details Updated")]
        [LocalisableDefault(LocaleEnum.Spanish, "Detalles del usuario actualizados")]
        [LocalisableDefault(LocaleEnum.French, "Détails de l’utilisateur mis à jour")]
        [LocalisableDefault(LocaleEnum.Mandarin, "用户详细信息已更新")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "使用者詳細資訊已更新")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "用户详细信息已更新")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Chi tiết người dùng được cập nhật")]
        [LocalisableDefault(LocaleEnum.German, "Benutzerdaten aktualisiert")]

        public string User_DetailsEdit_Complete_Toast { get; protected set; }

        /// <summary>
        /// Waiting text for the user-details edit screen. It is the third of the PleaseWait
        /// properties, each holding an identical set of eight defaults.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.Spanish, "Espera...")]
        [LocalisableDefault(LocaleEnum.French, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.Mandarin, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.German, "Bitte warten...")]

        public string User_DetailsEdit_PleaseWait { get; protected set; }

        /// <summary>
        /// Heading of the user-details edit screen. It is the last member of this part, and the
        /// class body closes right after it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English, "User Details")]
        [LocalisableDefault(LocaleEnum.Spanish, "Detalles del usuario")]
        [LocalisableDefault(LocaleEnum.French, "Détails de l’utilisateur")]
        [LocalisableDefault(LocaleEnum.Mandarin, "用户详细信息")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "使用者詳細資訊")]
        [LocalisableDefault(LocaleEnum.CantoneseTraditional, "用户详细信息")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Chi tiết người dùng")]
        [LocalisableDefault(LocaleEnum.German, "Benutzerdetails")]

        public string User_DetailsEdit_Heading { get; protected set; }
}

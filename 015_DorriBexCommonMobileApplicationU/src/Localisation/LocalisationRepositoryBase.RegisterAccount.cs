/*
 * Declares, on the LocalisationRepositoryBase partial class, the text properties for the account
 * registration pages and the login input checks: page headings, instructions, Next buttons, field
 * labels, and messages for mismatched or invalid passwords and email addresses. Each property is a
 * string with a public getter and a protected setter, so callers can read it but only this class
 * or a type derived from it can assign it. Each property's default text per language is declared
 * in LocalisableDefault attributes, one for each of the same eight LocaleEnum values on every
 * property in this part. The part contains no logic of its own; it only adds properties and the
 * attribute metadata attached to them.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

// ReSharper disable PossibleMultipleEnumeration
// ReSharper disable IdentifierTypo

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Details
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Details")]
        [LocalisableDefault(LocaleEnum.spa, "Detalles")]
        [LocalisableDefault(LocaleEnum.fra, "Détails")]
        [LocalisableDefault(LocaleEnum.chi_sim, "详")]
        [LocalisableDefault(LocaleEnum.chi_tra, "詳")]
        [LocalisableDefault(LocaleEnum.chi_sin, "详")]
        [LocalisableDefault(LocaleEnum.vie, "Chi tiết")]
        [LocalisableDefault(LocaleEnum.deu, "Details")]
        public string Login_Register_Page1_Instructions_Detail_Heading { get; protected set; }
        
        /// <summary>
        /// Unlike the Page15 heading and Next button, this property has no summary, and all eight
        /// of its locale attributes declare the same empty default, so no language's default
        /// differs from any other's. It still lists every locale that the other properties list,
        /// which keeps the attribute sets uniform across the class. Giving this instruction real
        /// text in one language means editing that locale's attribute only. For example, changing
        /// the LocaleEnum.deu entry leaves the other seven locales with the identical empty
        /// default.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "")]
        [LocalisableDefault(LocaleEnum.spa, "")]
        [LocalisableDefault(LocaleEnum.fra, "")]
        [LocalisableDefault(LocaleEnum.chi_sim, "")]
        [LocalisableDefault(LocaleEnum.chi_tra, "")]
        [LocalisableDefault(LocaleEnum.chi_sin, "")]
        [LocalisableDefault(LocaleEnum.vie, "")]
        [LocalisableDefault(LocaleEnum.deu, "")]
        public string Login_Register_Page15_Instructions { get; protected set; }
        
        /// <summary>
        /// NEXT
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "NEXT")]
        [LocalisableDefault(LocaleEnum.spa, "próximo")]
        [LocalisableDefault(LocaleEnum.fra, "prochain")]
        [LocalisableDefault(LocaleEnum.chi_sim, "下一个")]
        [LocalisableDefault(LocaleEnum.chi_tra, "下一個")]
        [LocalisableDefault(LocaleEnum.chi_sin, "下一个")]
        [LocalisableDefault(LocaleEnum.vie, "SAU")]
        [LocalisableDefault(LocaleEnum.deu, "NÄCHSTER")]
        public string Login_Register_Page15_Next_Button { get; protected set; }
        
        /// <summary>
        /// Register
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Register")]
        [LocalisableDefault(LocaleEnum.spa, "registro")]
        [LocalisableDefault(LocaleEnum.fra, "registre")]
        [LocalisableDefault(LocaleEnum.chi_sim, "注册")]
        [LocalisableDefault(LocaleEnum.chi_tra, "註冊")]
        [LocalisableDefault(LocaleEnum.chi_sin, "注册")]
        [LocalisableDefault(LocaleEnum.vie, "Đăng ký")]
        [LocalisableDefault(LocaleEnum.deu, "Registrieren")]
        public string Login_Register_Page15_Heading { get; protected set; }
        
        /// <summary>
        /// Like the Page15 instructions above, this detail line has no summary, and each of its
        /// eight locale attributes declares the same empty default. By contrast, Page15_Heading
        /// declares "Register" for eng and "Registrieren" for deu. Each language's default for this
        /// property is set only by its own attribute. Editing one, such as the LocaleEnum.vie
        /// entry, makes that language differ while the other seven keep the identical empty value.
        /// Because the setter is protected, any value other than these defaults can only be
        /// assigned from within this class or a type derived from it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "")]
        [LocalisableDefault(LocaleEnum.spa, "")]
        [LocalisableDefault(LocaleEnum.fra, "")]
        [LocalisableDefault(LocaleEnum.chi_sim, "")]
        [LocalisableDefault(LocaleEnum.chi_tra, "")]
        [LocalisableDefault(LocaleEnum.chi_sin, "")]
        [LocalisableDefault(LocaleEnum.vie, "")]
        [LocalisableDefault(LocaleEnum.deu, "")]
        public string Login_Register_Page15_Instructions_Detail { get; protected set; }
        
        /// <summary>
        /// Passwords don't match
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Passwords don't match")]
        [LocalisableDefault(LocaleEnum.spa, "Las contraseñas no coinciden")]
        [LocalisableDefault(LocaleEnum.fra, "Les mots de passe ne correspondent pas")]
        [LocalisableDefault(LocaleEnum.chi_sim, "密码不匹配")]
        [LocalisableDefault(LocaleEnum.chi_tra, "密碼不匹配")]
        [LocalisableDefault(LocaleEnum.chi_sin, "密码不匹配")]
        [LocalisableDefault(LocaleEnum.vie, "Mật khẩu không khớp")]
        [LocalisableDefault(LocaleEnum.deu, "Passwörter stimmen nicht überein")]
        public string Login_PasswordCheck_Invalid { get; protected set; }
        
        /// <summary>
        /// Email Addresses don't match
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Email Addresses don't match")]
        [LocalisableDefault(LocaleEnum.spa, "Las direcciones de correo electrónico no coinciden")]
        [LocalisableDefault(LocaleEnum.fra, "Les adresses e-mail ne correspondent pas")]
        [LocalisableDefault(LocaleEnum.chi_sim, "电子邮件地址不匹配")]
        [LocalisableDefault(LocaleEnum.chi_tra, "電子郵件位址不匹配")]
        [LocalisableDefault(LocaleEnum.chi_sin, "电子邮件地址不匹配")]
        [LocalisableDefault(LocaleEnum.vie, "Địa chỉ email không khớp")]
        [LocalisableDefault(LocaleEnum.deu, "E-Mail-Adressen stimmen nicht überein")]
        public string Login_EmailCheck_Invalid { get; protected set; }
        
        /// <summary>
        /// Password is Invalid
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Password is Invalid")]
        [LocalisableDefault(LocaleEnum.spa, "La contraseña no es válida")]
        [LocalisableDefault(LocaleEnum.fra, "Le mot de passe est invalide")]
        [LocalisableDefault(LocaleEnum.chi_sim, "密码无效")]
        [LocalisableDefault(LocaleEnum.chi_tra, "密碼無效")]
        [LocalisableDefault(LocaleEnum.chi_sin, "密码无效")]
        [LocalisableDefault(LocaleEnum.vie, "Mật khẩu không hợp lệ")]
        [LocalisableDefault(LocaleEnum.deu, "Passwort ist ungültig")]
        public string Login_Password_Invalid { get; protected set; }
        
        /// <summary>
        /// Email Address is invalid
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Email Address is invalid")]
        [LocalisableDefault(LocaleEnum.spa, "La dirección de correo electrónico no es válida")]
        [LocalisableDefault(LocaleEnum.fra, "L’adresse e-mail n’est pas valide")]
        [LocalisableDefault(LocaleEnum.chi_sim, "电子邮件地址无效")]
        [LocalisableDefault(LocaleEnum.chi_tra, "電子郵件地址無效")]
        [LocalisableDefault(LocaleEnum.chi_sin, "电子邮件地址无效")]
        [LocalisableDefault(LocaleEnum.vie, "Địa chỉ Email không hợp lệ")]
        [LocalisableDefault(LocaleEnum.deu, "E-Mail-Adresse ist ungültig")]
        public string Login_Email_Invalid { get; protected set; }
        
        /// <summary>
        /// Register
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Register")]
        [LocalisableDefault(LocaleEnum.spa, "registro")]
        [LocalisableDefault(LocaleEnum.fra, "registre")]
        [LocalisableDefault(LocaleEnum.chi_sim, "注册")]
        [LocalisableDefault(LocaleEnum.chi_tra, "註冊")]
        [LocalisableDefault(LocaleEnum.chi_sin, "注册")]
        [LocalisableDefault(LocaleEnum.vie, "Đăng ký")]
        [LocalisableDefault(LocaleEnum.deu, "Registrieren")]
        public string Login_Register_Page2_Heading { get; protected set; }
        
        /// <summary>
        /// Please enter the following details and hit Next
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "Please enter the following details and hit Next")]
        [LocalisableDefault(LocaleEnum.spa, "Introduzca los siguientes detalles y pulse Siguiente")]
        [LocalisableDefault(LocaleEnum.fra, "Veuillez entrer les détails suivants et frapper Next")]
        [LocalisableDefault(LocaleEnum.chi_sim, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(LocaleEnum.chi_tra, "請輸入以下詳細資訊並點擊下一步")]
        [LocalisableDefault(LocaleEnum.chi_sin, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(LocaleEnum.vie, "Vui lòng nhập các chi tiết sau và nhấn Tiếp theo")]
        [LocalisableDefault(LocaleEnum.deu, "Bitte geben Sie die folgenden Daten ein und klicken Sie auf Weiter")]
        public string Login_Register_Page2_Instructions { get; protected set; }
        
        /// <summary>
        /// This property sits between Page2_Instructions and Page2_Next_Button, both of which
        /// declare a distinct phrase in each of the eight languages. This one declares the
        /// identical empty default for all eight locales and carries no summary. Its name and its
        /// attribute list mirror Page15_Instructions_Detail, so the two registration pages declare
        /// their detail lines the same way. Anyone giving Page2 a detail line should add text to
        /// each locale's attribute separately, since nothing here copies one language's text to
        /// another.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "")]
        [LocalisableDefault(LocaleEnum.spa, "")]
        [LocalisableDefault(LocaleEnum.fra, "")]
        [LocalisableDefault(LocaleEnum.chi_sim, "")]
        [LocalisableDefault(LocaleEnum.chi_tra, "")]
        [LocalisableDefault(LocaleEnum.chi_sin, "")]
        [LocalisableDefault(LocaleEnum.vie, "")]
        [LocalisableDefault(LocaleEnum.deu, "")]
        public string Login_Register_Page2_Instructions_Detail { get; protected set; }
        
        /// <summary>
        /// NEXT
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "NEXT")]
        [LocalisableDefault(LocaleEnum.spa, "próximo")]
        [LocalisableDefault(LocaleEnum.fra, "prochain")]
        [LocalisableDefault(LocaleEnum.chi_sim, "下一个")]
        [LocalisableDefault(LocaleEnum.chi_tra, "下一個")]
        [LocalisableDefault(LocaleEnum.chi_sin, "下一个")]
        [LocalisableDefault(LocaleEnum.vie, "SAU")]
        [LocalisableDefault(LocaleEnum.deu, "NÄCHSTER")]
        public string Login_Register_Page2_Next_Button { get; protected set; }
        
        /// <summary>
        /// This property is the Page2 counterpart of
        /// Login_Register_Page1_Instructions_Detail_Heading at the top of this part, but the two
        /// declare different defaults. For LocaleEnum.fra, the Page1 heading declares "Détails",
        /// while this property declares the empty string, and the same split holds for the other
        /// seven locales. Code that shows a detail heading on both pages therefore gets different
        /// default text depending on which property it reads. To make them match, copy each
        /// locale's text into the attribute for the same locale here.
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "")]
        [LocalisableDefault(LocaleEnum.spa, "")]
        [LocalisableDefault(LocaleEnum.fra, "")]
        [LocalisableDefault(LocaleEnum.chi_sim, "")]
        [LocalisableDefault(LocaleEnum.chi_tra, "")]
        [LocalisableDefault(LocaleEnum.chi_sin, "")]
        [LocalisableDefault(LocaleEnum.vie, "")]
        [LocalisableDefault(LocaleEnum.deu, "")]
        public string Login_Register_Page2_Instructions_Detail_Heading { get; protected set; }
        
        /// <summary>
        /// EMAIL ADDRESS
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "EMAIL ADDRESS")]
        [LocalisableDefault(LocaleEnum.spa, "DIRECCIÓN DE CORREO ELECTRÓNICO")]
        [LocalisableDefault(LocaleEnum.fra, "adresse courriel")]
        [LocalisableDefault(LocaleEnum.chi_sim, "电子邮件地址")]
        [LocalisableDefault(LocaleEnum.chi_tra, "電子郵件位址")]
        [LocalisableDefault(LocaleEnum.chi_sin, "电子邮件地址")]
        [LocalisableDefault(LocaleEnum.vie, "ĐỊA CHỈ EMAIL")]
        [LocalisableDefault(LocaleEnum.deu, "E-MAIL-ADRESSE")]
        public string Login_Register_Email { get; protected set; }
        
        /// <summary>
        /// PASSWORD
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "PASSWORD")]
        [LocalisableDefault(LocaleEnum.spa, "contraseña")]
        [LocalisableDefault(LocaleEnum.fra, "mot de passe")]
        [LocalisableDefault(LocaleEnum.chi_sim, "密码")]
        [LocalisableDefault(LocaleEnum.chi_tra, "密碼")]
        [LocalisableDefault(LocaleEnum.chi_sin, "密码")]
        [LocalisableDefault(LocaleEnum.vie, "MẬT KHẨU")]
        [LocalisableDefault(LocaleEnum.deu, "PASSWORT")]
        public string Login_Register_Password { get; protected set; }
        
        /// <summary>
        /// SALUTATION
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "SALUTATION")]
        [LocalisableDefault(LocaleEnum.spa, "saludo")]
        [LocalisableDefault(LocaleEnum.fra, "salutation")]
        [LocalisableDefault(LocaleEnum.chi_sim, "称呼")]
        [LocalisableDefault(LocaleEnum.chi_tra, "稱呼")]
        [LocalisableDefault(LocaleEnum.chi_sin, "称呼")]
        [LocalisableDefault(LocaleEnum.vie, "SALUTATION")]
        [LocalisableDefault(LocaleEnum.deu, "ANREDE")]
        public string Login_Register_Salutation { get; protected set; }
        
        /// <summary>
        /// FIRST NAME
        /// </summary>
        [LocalisableDefault(LocaleEnum.eng, "FIRST NAME")]
        [LocalisableDefault(LocaleEnum.spa, "nombre")]
        [LocalisableDefault(LocaleEnum.fra, "prénom")]
        [LocalisableDefault(LocaleEnum.chi_sim, "名字")]
        [LocalisableDefault(LocaleEnum.chi_tra, "名字")]
        [LocalisableDefault(LocaleEnum.chi_sin, "名字")]
        [LocalisableDefault(LocaleEnum.vie, "TÊN THÁNH")]
        [LocalisableDefault(LocaleEnum.deu, "VORNAME")]
        public string Login_Register_GivenName { get; protected set; }


    }
}

/*
 * Declares one read-only-from-outside string property for each text on the registration screens
 * (country names, state and country placeholders, headings, age and phone labels, and their error
 * messages), inside a partial class whose other parts are elsewhere. Each property carries one
 * LocalisableDefault attribute per locale, pairing a LocaleEnum value with the text for that
 * locale. Each of the nineteen properties here lists the same eight locales. Because the setters
 * are protected, only this class or a derived type can assign a value. Callers can only read it.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
	public partial class LocalisationRepositoryBase
    {
        #region Common

        #region Enums

        #region Countries

        /// <summary>
        /// Repeating the attribute once per locale compiles only because LocalisableDefault allows
        /// multiple uses on one member. Adding a locale means adding one line to every property, or
        /// that property has no entry for the new locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Canada")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "加拿大")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "加拿大")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "加拿大")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Canada")]
        [LocalisableDefault(LocaleEnum.German, "Kanada")]
        [LocalisableDefault(LocaleEnum.French, "Canada")]
        [LocalisableDefault(LocaleEnum.Spanish, "Canadá")]
        public string Common_Enumeration_Country_Canada { get; protected set; }

        /// <summary>
        /// The text differs in style by locale. The English and German entries share the
        /// abbreviation, Vietnamese is upper case, and French and Spanish spell the name out. Any
        /// length limit on the control that shows this must allow for the longest entry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "USA")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "美国")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "美國")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "美国")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "MỸ")]
        [LocalisableDefault(LocaleEnum.German, "USA")]
        [LocalisableDefault(LocaleEnum.French, "États-Unis")]
        [LocalisableDefault(LocaleEnum.Spanish, "Estados Unidos")]
        public string Common_Enumeration_Country_USA { get; protected set; }

        #endregion

        #endregion

        #endregion

        #region Login

        #region Lookups

        #region States

        /// <summary>
        /// Each of the eight locales is given an empty string here. Before making any screen logic
        /// depend on that empty text, check what the consumer of the attribute does with it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "")]
        [LocalisableDefault(LocaleEnum.German, "")]
        [LocalisableDefault(LocaleEnum.French, "")]
        [LocalisableDefault(LocaleEnum.Spanish, "")]
        public string Login_Register_State_Default { get; protected set; }
        #endregion

        #region Countries

        /// <summary>
        /// This mirrors the state placeholder above: the same eight locales, each with an empty
        /// string. The pair keeps the country and state lookups shaped alike.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "")]
        [LocalisableDefault(LocaleEnum.German, "")]
        [LocalisableDefault(LocaleEnum.French, "")]
        [LocalisableDefault(LocaleEnum.Spanish, "")]
        public string Login_Register_Country_Default { get; protected set; }

        #endregion
        #endregion

        #region Page4

        #region Label
        /// <summary>
        /// This text matches Login_Register_Page5_Heading entry for entry. Editing one does not
        /// change the other, so a wording change for the shared "Register" heading must be made in
        /// both places.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Register")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "注册")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "註冊")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "注册")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Đăng ký")]
        [LocalisableDefault(LocaleEnum.German, "Registrieren")]
        [LocalisableDefault(LocaleEnum.French, "registre")]
        [LocalisableDefault(LocaleEnum.Spanish, "registro")]
        public string Login_Register_Page4_Heading { get; protected set; }

        /// <summary>
        /// The locale entries give the heading shown as this page's instructions. The two Chinese
        /// variants differ only in the characters used, and the Cantonese entry repeats the
        /// simplified form.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Security Questions")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "安全问题")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "安全問題")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "安全问题")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Câu hỏi bảo mật")]
        [LocalisableDefault(LocaleEnum.German, "Sicherheitsfragen")]
        [LocalisableDefault(LocaleEnum.French, "Questions de sécurité")]
        [LocalisableDefault(LocaleEnum.Spanish, "Preguntas de seguridad")]
        public string Login_Register_Page4_Instructions { get; protected set; }
        #endregion
        #region Button
        /// <summary>
        /// These button texts are repeated exactly in Login_Register_Page5_Next_Button. The German
        /// and English entries are upper case and the French and Spanish ones are lower case, so
        /// any casing applied by the view changes how they look.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "NEXT")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "下一个")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "下一個")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "下一个")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "SAU")]
        [LocalisableDefault(LocaleEnum.German, "NÄCHSTER")]
        [LocalisableDefault(LocaleEnum.French, "prochain")]
        [LocalisableDefault(LocaleEnum.Spanish, "próximo")]
        public string Login_Register_Page4_Next_Button { get; protected set; }
        #endregion
        #region Text
        /// <summary>
        /// Like the lookup placeholders, every locale holds an empty string, so this property has
        /// no wording of its own yet for any language.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "")]
        [LocalisableDefault(LocaleEnum.German, "")]
        [LocalisableDefault(LocaleEnum.French, "")]
        [LocalisableDefault(LocaleEnum.Spanish, "")]
        public string Login_Register_Page4_Instructions_Detail { get; protected set; }

        /// <summary>
        /// Every locale holds an empty string here as well, matching
        /// Login_Register_Page4_Instructions_Detail, the text this heading sits over.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "")]
        [LocalisableDefault(LocaleEnum.German, "")]
        [LocalisableDefault(LocaleEnum.French, "")]
        [LocalisableDefault(LocaleEnum.Spanish, "")]
        public string Login_Register_Page4_Instructions_Detail_Heading { get; protected set; }

        /// <summary>
        /// The label for the age field. The error texts further down (Login_Age_Invalid and the two
        /// range messages) refer to the same field and should stay worded to match it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Age")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "年龄")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "年齡")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "年龄")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Tuổi")]
        [LocalisableDefault(LocaleEnum.German, "Alter")]
        [LocalisableDefault(LocaleEnum.French, "âge")]
        [LocalisableDefault(LocaleEnum.Spanish, "edad")]
        public string Login_Register_Age { get; protected set; }

        /// <summary>
        /// The label for the phone field, paired with Login_PhoneNumber_Invalid below. Unlike the
        /// page properties, its name has no page segment.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Phone Number")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "电话号码")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "電話號碼")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "电话号码")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Số điện thoại")]
        [LocalisableDefault(LocaleEnum.German, "Telefonnummer")]
        [LocalisableDefault(LocaleEnum.French, "numéro de téléphone")]
        [LocalisableDefault(LocaleEnum.Spanish, "Número de teléfono")]
        public string Login_Register_PhoneNumber { get; protected set; }

        #region Error Messages
        /// <summary>
        /// A general message for an age that is not accepted, kept apart from the two messages that
        /// name a specific limit.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Age is Invalid")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "年龄无效")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "年齡無效")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "年龄无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Tuổi không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German, "Alter ist ungültig")]
        [LocalisableDefault(LocaleEnum.French, "L’âge est invalide")]
        [LocalisableDefault(LocaleEnum.Spanish, "La edad es inválida")]
        public string Login_Age_Invalid { get; protected set; }

        /// <summary>
        /// The number 18 is written into the text for every locale rather than filled in. If the
        /// limit it describes changes, all eight strings must be edited by hand.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Age must be over 18")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "年龄必须超过18岁")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "年齡必須超過18歲")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "年龄必须超过18岁")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Tuổi phải trên 18 tuổi")]
        [LocalisableDefault(LocaleEnum.German, "Das Alter muss über 18 Jahre alt sein")]
        [LocalisableDefault(LocaleEnum.French, "L’âge doit être de plus de 18 ans")]
        [LocalisableDefault(LocaleEnum.Spanish, "La edad debe ser mayor de 18 años")]
        public string Login_Age_Invalid_18 { get;  protected set; }

        /// <summary>
        /// As with the lower limit, 100 is fixed inside each of the eight strings, so these texts
        /// only describe an upper bound of 100. A different bound needs new text in every locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Age must be under 100")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "年龄必须在100岁以下")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "年齡必須在100歲以下")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "年龄必须在100岁以下")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Tuổi phải dưới 100 tuổi")]
        [LocalisableDefault(LocaleEnum.German, "Das Alter muss unter 100 Jahren liegen")]
        [LocalisableDefault(LocaleEnum.French, "L’âge doit être de moins de 100 ans")]
        [LocalisableDefault(LocaleEnum.Spanish, "La edad debe ser menor de 100 años")]
        public string Login_Age_Invalid_100 { get; protected set; }

        /// <summary>
        /// This is the only phone-related error here. It does not say what makes a number invalid,
        /// so it fits any format check that uses it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Phone Number Invalid")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "电话号码无效")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "電話號碼無效")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "电话号码无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Số điện thoại không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German, "Telefonnummer ungültig")]
        [LocalisableDefault(LocaleEnum.French, "Numéro de téléphone invalide")]
        [LocalisableDefault(LocaleEnum.Spanish, "Número de teléfono no válido")]
        public string Login_PhoneNumber_Invalid { get;  protected set; }
        #endregion
        #endregion
        #endregion

        #region Page5
        /// <summary>
        /// A duplicate of Login_Register_Page4_Heading, kept as a separate property so each page's
        /// heading can be changed independently.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Register")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "注册")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "註冊")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "注册")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Đăng ký")]
        [LocalisableDefault(LocaleEnum.German, "Registrieren")]
        [LocalisableDefault(LocaleEnum.French, "registre")]
        [LocalisableDefault(LocaleEnum.Spanish, "registro")]
        public string Login_Register_Page5_Heading { get;  protected set; }

        /// <summary>
        /// The instructions text for this page heads the payment step. Its wording in each locale
        /// is independent of the security questions text used for the earlier page.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Payment Information")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "付款信息")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "付款資訊")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "付款信息")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thông tin thanh toán")]
        [LocalisableDefault(LocaleEnum.German, "Zahlungsinformationen")]
        [LocalisableDefault(LocaleEnum.French, "Informations sur les paiements")]
        [LocalisableDefault(LocaleEnum.Spanish, "Información de pago")]
        public string Login_Register_Page5_Instructions { get; protected set; }

        /// <summary>
        /// An exact copy of Login_Register_Page4_Next_Button for all eight locales. Only the
        /// property name ties it to this page.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "NEXT")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "下一个")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "下一個")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "下一个")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "SAU")]
        [LocalisableDefault(LocaleEnum.German, "NÄCHSTER")]
        [LocalisableDefault(LocaleEnum.French, "prochain")]
        [LocalisableDefault(LocaleEnum.Spanish, "próximo")]
        public string Login_Register_Page5_Next_Button { get; protected set; }

        /// <summary>
        /// This heading is declared inside the Page5 region but named for Page6. Search by the
        /// property name, not by region, when locating it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EnglishUSA, "Vehicle Information")]
        [LocalisableDefault(LocaleEnum.SimplifiedChinese, "车辆信息")]
        [LocalisableDefault(LocaleEnum.TraditionalChinese, "車輛資訊")]
        [LocalisableDefault(LocaleEnum.CantoneseChinese, "车辆信息")]
        [LocalisableDefault(LocaleEnum.Vietnamese, "Thông tin xe")]
        [LocalisableDefault(LocaleEnum.German, "Fahrzeuginformationen")]
        [LocalisableDefault(LocaleEnum.French, "Informations sur les véhicules")]
        [LocalisableDefault(LocaleEnum.Spanish, "Información del vehículo")]
        public string Login_Register_Page6_Heading { get;  protected set; }       
        #endregion
        #endregion
    }
}

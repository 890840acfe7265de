/*
 * Holds the text for an address-entry step of registration as part of the partial
 * LocalisationRepositoryBase class: an instruction heading, field labels, picker headings with
 * their cancel buttons, validation messages and country names. Each string is a public-get,
 * protected-set auto-property, so outside code can read it but only this class or a subclass can
 * assign it. The text for each locale is attached as repeated LocalisableDefault attributes rather
 * than assigned in code. Because attributes only carry data, a property returns null until
 * something assigns it, while its per-locale defaults can still be read through reflection.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    using DorriBex.Common.Mobile.Application.UserLib.Attributes;
    using DorriBex.Common.Mobile.TransportLib.Enumerations;
    using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;

    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Repeating LocalisableDefault on one member compiles only because the attribute type
        /// allows multiple uses. Each instance pairs one LocaleEnum value with that locale's text,
        /// and this heading lists eight locales, one entry each.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Please enter the following details and hit Next")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Introduzca los siguientes detalles y pulse Siguiente")]
        [LocalisableDefault(LocaleEnum.French_FR, "Veuillez entrer les détails suivants et frapper Next")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "請輸入以下詳細資訊並點擊下一步")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "请输入以下详细信息并点击下一步")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Vui lòng nhập các chi tiết sau và nhấn Tiếp theo")]
        [LocalisableDefault(LocaleEnum.German_DE, "Bitte geben Sie die folgenden Daten ein und klicken Sie auf Weiter")]
        public string Login_Register_Page3_Instructions_Detail_Heading { get; protected set; }

        /// <summary>
        /// Section label that goes with the instruction heading above. Its entries range from a
        /// single character in the Chinese locales to a full word elsewhere, so any control showing
        /// it must fit both lengths.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Details")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Detalles")]
        [LocalisableDefault(LocaleEnum.French_FR, "Détails")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "详")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "詳")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "详")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Chi tiết")]
        [LocalisableDefault(LocaleEnum.German_DE, "Details")]
        public string Login_Register_Page3_Instructions_Detail { get; protected set; }

        
        /// <summary>
        /// Validation message for the field labelled by Login_Register_Suburb. Like the other
        /// *_Invalid properties in this class, it uses the Login_ prefix without Register_, so
        /// search both prefixes when renaming or moving address strings.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Suburb is Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Suburbio es inválido")]
        [LocalisableDefault(LocaleEnum.French_FR, "La banlieue est invalide")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "郊区无效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "郊區無效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "郊区无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Ngoại ô không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German_DE, "Vorort ist ungültig")]
        public string Login_Suburb_Invalid { get; protected set; }

        
        /// <summary>
        /// One of only two properties in this file with an English_US entry, giving ZipCode wording
        /// there while English_AU keeps PostCode. Every other property here lists no English_US
        /// default, so adding US text elsewhere means adding a new attribute line, not editing an
        /// existing one.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "PostCode is Invalid")]
        [LocalisableDefault(LocaleEnum.English_US, "ZipCode is Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Código postal no es válido")]
        [LocalisableDefault(LocaleEnum.French_FR, "Le code postal est invalide")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "邮政编码无效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "郵遞區編碼無效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "邮政编码无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Mã bưu chính không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German_DE, "Postleitzahl ist ungültig")]
        public string Login_PostCode_Invalid { get; protected set; }

        
        /// <summary>
        /// Validation message for the field labelled by Login_Register_Address. It lists the same
        /// eight locales as most properties here, without English_US.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Address is Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "La dirección no es válida")]
        [LocalisableDefault(LocaleEnum.French_FR, "L’adresse est invalide")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "地址无效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "位址無效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "地址无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Địa chỉ không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German_DE, "Adresse ist ungültig")]
        public string Login_Address_Invalid { get; protected set; }

        
        /// <summary>
        /// Message for the field labelled by Login_Register_State, whose options come from the
        /// picker titled by Login_Register_State_Choose_Heading. Change the wording of all three
        /// together to keep the terms consistent.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "State is Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "El Estado es inválido")]
        [LocalisableDefault(LocaleEnum.French_FR, "L’État est invalide")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "状态无效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "狀態無效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "状态无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Trạng thái không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German_DE, "Der Status ist ungültig")]
        public string Login_State_Invalid { get; protected set; }

        
        /// <summary>
        /// Validation message for the country field. Its Chinese entries use a country/region form,
        /// while the Login_Register_Country label uses the shorter country word.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Country is Invalid")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "País es inválido")]
        [LocalisableDefault(LocaleEnum.French_FR, "Le pays est invalide")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "国家/地区无效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "國家/地區無效")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "国家/地区无效")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Quốc gia không hợp lệ")]
        [LocalisableDefault(LocaleEnum.German_DE, "Land ist ungültig")]
        public string Login_Country_Invalid { get; protected set; }

        
        /// <summary>
        /// Cancel text for the country picker. Its defaults match
        /// Login_Register_State_Choose_Cancel entry for entry, but the two are separate properties,
        /// so either picker's button can be given different text without touching the other.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "CANCEL")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Cancelar")]
        [LocalisableDefault(LocaleEnum.French_FR, "Annuler")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "取消")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "取消")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "取消")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "HỦY")]
        [LocalisableDefault(LocaleEnum.German_DE, "ABBRECHEN")]
        public string Login_Register_Country_Choose_Cancel { get; protected set; }

        
        /// <summary>
        /// Heading for the country picker. It pairs with the cancel text above and with
        /// Login_Register_Country as the field label.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "CHOOSE COUNTRY")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "ELEGIR PAÍS")]
        [LocalisableDefault(LocaleEnum.French_FR, "CHOISISSEZ PAYS")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "选择国家")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "選擇國家")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "选择国家")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "CHỌN QUỐC GIA")]
        [LocalisableDefault(LocaleEnum.German_DE, "LAND WÄHLEN")]
        public string Login_Register_Country_Choose_Heading { get; protected set; }

        
        /// <summary>
        /// Cancel text for the state picker, kept apart from the country picker's identical text so
        /// each can change on its own.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "CANCEL")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Cancelar")]
        [LocalisableDefault(LocaleEnum.French_FR, "Annuler")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "取消")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "取消")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "取消")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "HỦY")]
        [LocalisableDefault(LocaleEnum.German_DE, "ABBRECHEN")]
        public string Login_Register_State_Choose_Cancel { get; protected set; }

        
        /// <summary>
        /// Heading for the state picker. Keep its term for the region in line with
        /// Login_Register_State and Login_State_Invalid.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "CHOOSE STATE")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "ELEGIR ESTADO")]
        [LocalisableDefault(LocaleEnum.French_FR, "CHOISISSEZ L’ÉTAT")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "选择州")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "選擇州")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "选择州")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "CHỌN TIỂU BANG")]
        [LocalisableDefault(LocaleEnum.German_DE, "BUNDESLAND WÄHLEN")]
        public string Login_Register_State_Choose_Heading { get; protected set; }

        
        /// <summary>
        /// Field label for the state, used alongside the picker heading and validation message that
        /// name the same field.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "State")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "estado")]
        [LocalisableDefault(LocaleEnum.French_FR, "état")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "州")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "州")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "州")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Tiểu bang")]
        [LocalisableDefault(LocaleEnum.German_DE, "Zustand")]
        public string Login_Register_State { get; protected set; }

        
        /// <summary>
        /// Label for the postal-code field. English_US is listed before English_AU here, but
        /// reflection does not guarantee attribute order, so each entry must be identified by its
        /// LocaleEnum value rather than its line position.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_US, "ZipCode")]
        [LocalisableDefault(LocaleEnum.English_AU, "PostCode")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Codigo Postal")]
        [LocalisableDefault(LocaleEnum.French_FR, "Cp")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "邮政编码")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "郵遞區號")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "邮政编码")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Mã bưu chính")]
        [LocalisableDefault(LocaleEnum.German_DE, "Postleitzahl")]
        public string Login_Register_PostCode { get; protected set; }

        
        /// <summary>
        /// Field label for the suburb, matched by the Login_Suburb_Invalid message.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Suburb")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "ciudad")]
        [LocalisableDefault(LocaleEnum.French_FR, "banlieue")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "郊区")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "郊區")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "郊区")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Ngoại ô")]
        [LocalisableDefault(LocaleEnum.German_DE, "Vorort")]
        public string Login_Register_Suburb { get; protected set; }

       
        /// <summary>
        /// Field label for the address line, matched by the Login_Address_Invalid message.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Address")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "dirección")]
        [LocalisableDefault(LocaleEnum.French_FR, "adresse")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "地址")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "位址")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "地址")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Địa chỉ")]
        [LocalisableDefault(LocaleEnum.German_DE, "Adresse")]
        public string Login_Register_Address { get; protected set; }

        /// <summary>
        /// Field label for the country, shown beside the value chosen in the picker titled by
        /// Login_Register_Country_Choose_Heading.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Country")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "país")]
        [LocalisableDefault(LocaleEnum.French_FR, "pays")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "国家")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "國家")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "国家")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Quốc gia")]
        [LocalisableDefault(LocaleEnum.German_DE, "Land")]
        public string Login_Register_Country { get; protected set; }

        /// <summary>
        /// All eight defaults here are empty strings, which is not the same as the null an
        /// unassigned property returns. Code that tests for missing text with a null check alone
        /// will treat this entry as present.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "")]
        [LocalisableDefault(LocaleEnum.French_FR, "")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "")]
        [LocalisableDefault(LocaleEnum.German_DE, "")]
        public string Common_Enumeration_Country_Unknown { get; protected set; }

        /// <summary>
        /// Country name that shares the Common_Enumeration_Country_ prefix with the entry above.
        /// Adding another country means adding a property with its own full set of locale
        /// attributes.
        /// </summary>
        [LocalisableDefault(LocaleEnum.English_AU, "Australia")]
        [LocalisableDefault(LocaleEnum.Spanish_ES, "Australia")]
        [LocalisableDefault(LocaleEnum.French_FR, "Australie")]
        [LocalisableDefault(LocaleEnum.Chinese_Simplified_CN, "澳大利亚")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_TW, "澳大利亞")]
        [LocalisableDefault(LocaleEnum.Chinese_Traditional_HK, "澳大利亚")]
        [LocalisableDefault(LocaleEnum.Vietnamese_VN, "Úc")]
        [LocalisableDefault(LocaleEnum.German_DE, "Australien")]
        public string Common_Enumeration_Country_Australia { get; protected set; }

    }
}

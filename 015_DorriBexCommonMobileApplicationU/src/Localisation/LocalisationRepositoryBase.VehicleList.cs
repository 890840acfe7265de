/*
 * Default display text for the user details edit buttons and for the vehicle list, vehicle add,
 * vehicle type and vehicle validation strings, declared as string properties on the partial
 * LocalisationRepositoryBase. Each property carries one LocalisableDefault attribute per locale,
 * pairing a LocaleEnum value with the text for that locale. Most properties list the same eight
 * locales: en_AU, es_ES, fr_FR, zh_CN, zh_HK, zh_TW, vi_VN and de_DE. The setters are protected,
 * so only this class or a subclass can assign the values, while any caller can read them. A locale
 * without an attribute on a property has no default text declared for it here.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Label for the button that commits an edit of the user details. Letter case is set
        /// separately in each string and is not derived from another locale: en_AU is all upper
        /// case while fr_FR is all lower case.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "SAVE")]
        [LocalisableDefault(LocaleEnum.es_ES, "GUARDAR")]
        [LocalisableDefault(LocaleEnum.fr_FR, "sauvegarder")]
        [LocalisableDefault(LocaleEnum.zh_CN, "救")]
        [LocalisableDefault(LocaleEnum.zh_HK, "救")]
        [LocalisableDefault(LocaleEnum.zh_TW, "救")]
        [LocalisableDefault(LocaleEnum.vi_VN, "CỨU")]
        [LocalisableDefault(LocaleEnum.de_DE, "RETTEN")]
        public string User_DetailsEdit_Next_Button { get; protected set; }

        /// <summary>
        /// Text for the button that starts an email address change from the user details edit
        /// screen. The Latin-script locales are all upper case, and the Chinese ones have no letter
        /// case.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "CHANGE EMAIL ADDRESS")]
        [LocalisableDefault(LocaleEnum.es_ES, "CAMBIAR LA DIRECCIÓN DE CORREO ELECTRÓNICO")]
        [LocalisableDefault(LocaleEnum.fr_FR, "MODIFIER L’ADRESSE E-MAIL")]
        [LocalisableDefault(LocaleEnum.zh_CN, "更改电子邮件地址")]
        [LocalisableDefault(LocaleEnum.zh_HK, "更改電子郵件位址")]
        [LocalisableDefault(LocaleEnum.zh_TW, "更改电子邮件地址")]
        [LocalisableDefault(LocaleEnum.vi_VN, "THAY ĐỔI ĐỊA CHỈ EMAIL")]
        [LocalisableDefault(LocaleEnum.de_DE, "E-MAIL-ADRESSE ÄNDERN")]
        public string User_DetailsEdit_ChangeEmail_Button { get; protected set; }

        /// <summary>
        /// Label for the password change button, with the same locale set and upper-case style as
        /// the email button above.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "CHANGE PASSWORD")]
        [LocalisableDefault(LocaleEnum.es_ES, "CAMBIAR CONTRASEÑA")]
        [LocalisableDefault(LocaleEnum.fr_FR, "CHANGER DE MOT DE PASSE")]
        [LocalisableDefault(LocaleEnum.zh_CN, "更改密码")]
        [LocalisableDefault(LocaleEnum.zh_HK, "更改密碼")]
        [LocalisableDefault(LocaleEnum.zh_TW, "更改密码")]
        [LocalisableDefault(LocaleEnum.vi_VN, "THAY ĐỔI MẬT KHẨU")]
        [LocalisableDefault(LocaleEnum.de_DE, "PASSWORT ÄNDERN")]
        public string User_DetailsEdit_ChangePassword_Button { get; protected set; }

        /// <summary>
        /// Heading of the vehicle list. Unlike the button labels it is in mixed case, and the es_ES
        /// and fr_FR strings begin in lower case.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Vehicles")]
        [LocalisableDefault(LocaleEnum.es_ES, "vehículos")]
        [LocalisableDefault(LocaleEnum.fr_FR, "véhicule")]
        [LocalisableDefault(LocaleEnum.zh_CN, "车辆")]
        [LocalisableDefault(LocaleEnum.zh_HK, "車輛")]
        [LocalisableDefault(LocaleEnum.zh_TW, "车辆")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Xe cộ")]
        [LocalisableDefault(LocaleEnum.de_DE, "Fahrzeuge")]
        public string Vehicle_List_Heading { get; protected set; }

        /// <summary>
        /// Upper-case label for the vehicle list's add button. Vehicle_Add_Heading further down
        /// holds the same wording in mixed case. Because they are separate properties, changing one
        /// leaves the other as it is.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "ADD VEHICLE")]
        [LocalisableDefault(LocaleEnum.es_ES, "AÑADIR VEHÍCULO")]
        [LocalisableDefault(LocaleEnum.fr_FR, "AJOUTER UN VÉHICULE")]
        [LocalisableDefault(LocaleEnum.zh_CN, "添加车辆")]
        [LocalisableDefault(LocaleEnum.zh_HK, "添加車輛")]
        [LocalisableDefault(LocaleEnum.zh_TW, "添加车辆")]
        [LocalisableDefault(LocaleEnum.vi_VN, "THÊM XE")]
        [LocalisableDefault(LocaleEnum.de_DE, "FAHRZEUG HINZUFÜGEN")]
        public string Vehicle_List_AddButton { get; protected set; }

        /// <summary>
        /// Label for adding a rental vehicle. The attributes list vi_VN and de_DE before the
        /// Chinese locales, unlike the other properties. The set is still the same eight locales,
        /// with each LocaleEnum value appearing once.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "ADD RENTAL VEHICLE")]
        [LocalisableDefault(LocaleEnum.es_ES, "AÑADIR VEHÍCULO DE ALQUILER")]
        [LocalisableDefault(LocaleEnum.fr_FR, "AJOUTER UN VÉHICULE DE LOCATION")]
        [LocalisableDefault(LocaleEnum.vi_VN, "THÊM XE CHO THUÊ")]
        [LocalisableDefault(LocaleEnum.de_DE, "MIETFAHRZEUG HINZUFÜGEN")]
        [LocalisableDefault(LocaleEnum.zh_CN, "添加租赁车辆")]
        [LocalisableDefault(LocaleEnum.zh_HK, "添加租賃車輛")]
        [LocalisableDefault(LocaleEnum.zh_TW, "添加租赁车辆")]
        public string Vehicle_List_AddRentalButton { get; protected set; }

        /// <summary>
        /// Text shown for a vehicle list that has no entries.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "No Vehicles")]
        [LocalisableDefault(LocaleEnum.es_ES, "Sin vehículos")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Pas de véhicules")]
        [LocalisableDefault(LocaleEnum.zh_CN, "无车辆")]
        [LocalisableDefault(LocaleEnum.zh_HK, "無車輛")]
        [LocalisableDefault(LocaleEnum.zh_TW, "无车辆")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Không có phương tiện")]
        [LocalisableDefault(LocaleEnum.de_DE, "Keine Fahrzeuge")]
        public string Vehicle_No_Vehicles { get; protected set; }

        /// <summary>
        /// First of five properties sharing the Mobile_Enumeration_VehicleType prefix (Unknown,
        /// Car, Bike, Truck, Other), each giving the display name for one kind of vehicle. This one
        /// is the text for a vehicle whose type is not known.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Unknown")]
        [LocalisableDefault(LocaleEnum.es_ES, "desconocido")]
        [LocalisableDefault(LocaleEnum.fr_FR, "inconnu")]
        [LocalisableDefault(LocaleEnum.zh_CN, "未知")]
        [LocalisableDefault(LocaleEnum.zh_HK, "未知")]
        [LocalisableDefault(LocaleEnum.zh_TW, "未知")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Không biết")]
        [LocalisableDefault(LocaleEnum.de_DE, "Unbekannt")]
        public string Mobile_Enumeration_VehicleType_Unknown { get; protected set; }

        /// <summary>
        /// Display name for the car vehicle type. Chinese locales differ only in traditional versus
        /// simplified characters, with zh_HK using traditional.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Car")]
        [LocalisableDefault(LocaleEnum.es_ES, "coche")]
        [LocalisableDefault(LocaleEnum.fr_FR, "voiture")]
        [LocalisableDefault(LocaleEnum.zh_CN, "汽车")]
        [LocalisableDefault(LocaleEnum.zh_HK, "汽車")]
        [LocalisableDefault(LocaleEnum.zh_TW, "汽车")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Xe hơi")]
        [LocalisableDefault(LocaleEnum.de_DE, "Auto")]
        public string Mobile_Enumeration_VehicleType_Car { get; protected set; }

        /// <summary>
        /// Display name for the bicycle vehicle type.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Bike")]
        [LocalisableDefault(LocaleEnum.es_ES, "bicicleta")]
        [LocalisableDefault(LocaleEnum.fr_FR, "vélo")]
        [LocalisableDefault(LocaleEnum.zh_CN, "自行车")]
        [LocalisableDefault(LocaleEnum.zh_HK, "自行車")]
        [LocalisableDefault(LocaleEnum.zh_TW, "自行车")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Xe đạp")]
        [LocalisableDefault(LocaleEnum.de_DE, "Fahrrad")]
        public string Mobile_Enumeration_VehicleType_Bike { get; protected set; }

        /// <summary>
        /// Display name for the truck vehicle type. The de_DE text is the abbreviation Lkw.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Truck")]
        [LocalisableDefault(LocaleEnum.es_ES, "camión")]
        [LocalisableDefault(LocaleEnum.fr_FR, "camion")]
        [LocalisableDefault(LocaleEnum.zh_CN, "卡车")]
        [LocalisableDefault(LocaleEnum.zh_HK, "卡車")]
        [LocalisableDefault(LocaleEnum.zh_TW, "卡车")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Xe tải")]
        [LocalisableDefault(LocaleEnum.de_DE, "Lkw")]
        public string Mobile_Enumeration_VehicleType_Truck { get; protected set; }

        /// <summary>
        /// Catch-all display name for a vehicle that fits none of the other types.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Other")]
        [LocalisableDefault(LocaleEnum.es_ES, "Otro")]
        [LocalisableDefault(LocaleEnum.fr_FR, "autre")]
        [LocalisableDefault(LocaleEnum.zh_CN, "其他")]
        [LocalisableDefault(LocaleEnum.zh_HK, "其他")]
        [LocalisableDefault(LocaleEnum.zh_TW, "其他")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Khác __________")]
        [LocalisableDefault(LocaleEnum.de_DE, "Andere")]
        public string Mobile_Enumeration_VehicleType_Other { get; protected set; }

        /// <summary>
        /// First of four validation messages for the vehicle form, one each for the type, the state
        /// or province, the plate and the display name.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Vehicle Type Invalid")]
        [LocalisableDefault(LocaleEnum.es_ES, "Tipo de vehículo no válido")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Type de véhicule invalide")]
        [LocalisableDefault(LocaleEnum.zh_CN, "车辆类型无效")]
        [LocalisableDefault(LocaleEnum.zh_HK, "車輛類型無效")]
        [LocalisableDefault(LocaleEnum.zh_TW, "车辆类型无效")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Loại xe không hợp lệ")]
        [LocalisableDefault(LocaleEnum.de_DE, "Fahrzeugtyp ungültig")]
        public string Vehicle_Type_Invalid { get; protected set; }

        /// <summary>
        /// Message for an invalid state or province. Every locale keeps the slash between the two
        /// words.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "State/Province Invalid")]
        [LocalisableDefault(LocaleEnum.es_ES, "Estado/Provincia Inválido")]
        [LocalisableDefault(LocaleEnum.fr_FR, "État/Province Invalide")]
        [LocalisableDefault(LocaleEnum.zh_CN, "州/省无效")]
        [LocalisableDefault(LocaleEnum.zh_HK, "州/省無效")]
        [LocalisableDefault(LocaleEnum.zh_TW, "州/省无效")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tiểu bang/Tỉnh không hợp lệ")]
        [LocalisableDefault(LocaleEnum.de_DE, "Bundesland/Provinz Ungültig")]
        public string Vehicle_State_Invalid { get; protected set; }

        /// <summary>
        /// The only property in this file with an en_US attribute, which gives License Plate
        /// wording in place of the en_AU Number Plate. That gives it nine attributes where every
        /// other property has eight.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Number Plate Invalid")]
        [LocalisableDefault(LocaleEnum.en_US, "License Plate Invalid")]
        [LocalisableDefault(LocaleEnum.es_ES, "Matrícula no válida")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Plaque d’immatriculation invalide")]
        [LocalisableDefault(LocaleEnum.zh_CN, "车牌无效")]
        [LocalisableDefault(LocaleEnum.zh_HK, "車牌無效")]
        [LocalisableDefault(LocaleEnum.zh_TW, "车牌无效")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Biển số không hợp lệ")]
        [LocalisableDefault(LocaleEnum.de_DE, "Nummernschild ungültig")]
        public string Vehicle_Plate_Invalid { get; protected set; }

        /// <summary>
        /// Message for an invalid vehicle display name. The property is named for the display name,
        /// while the text in each locale speaks of a nickname.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Nick Name Invalid")]
        [LocalisableDefault(LocaleEnum.es_ES, "Nombre de Nick No válido")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Nick Nom invalide")]
        [LocalisableDefault(LocaleEnum.zh_CN, "昵称无效")]
        [LocalisableDefault(LocaleEnum.zh_HK, "昵稱無效")]
        [LocalisableDefault(LocaleEnum.zh_TW, "昵称无效")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tên nick không hợp lệ")]
        [LocalisableDefault(LocaleEnum.de_DE, "Spitzname ungültig")]
        public string Vehicle_DisplayName_Invalid { get; protected set; }

        /// <summary>
        /// Heading of the add vehicle screen, in mixed case. It is paired with the upper-case
        /// Vehicle_List_AddButton above.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Add Vehicle")]
        [LocalisableDefault(LocaleEnum.es_ES, "Añadir vehículo")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Ajouter le véhicule")]
        [LocalisableDefault(LocaleEnum.zh_CN, "添加车辆")]
        [LocalisableDefault(LocaleEnum.zh_HK, "添加車輛")]
        [LocalisableDefault(LocaleEnum.zh_TW, "添加车辆")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Thêm xe")]
        [LocalisableDefault(LocaleEnum.de_DE, "Fahrzeug hinzufügen")]
        public string Vehicle_Add_Heading { get; protected set; }
        /// <summary>
        /// Label of the button that submits the new vehicle. The three Chinese locales share one
        /// single-character label.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Add")]
        [LocalisableDefault(LocaleEnum.es_ES, "agregar")]
        [LocalisableDefault(LocaleEnum.fr_FR, "ajouter")]
        [LocalisableDefault(LocaleEnum.zh_CN, "加")]
        [LocalisableDefault(LocaleEnum.zh_HK, "加")]
        [LocalisableDefault(LocaleEnum.zh_TW, "加")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Thêm")]
        [LocalisableDefault(LocaleEnum.de_DE, "Hinzufügen")]
        public string Vehicle_Add_Button { get; protected set; }
    }
}

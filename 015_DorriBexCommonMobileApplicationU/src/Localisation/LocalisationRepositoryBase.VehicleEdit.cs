/*
 * Declares one part of the partial LocalisationRepositoryBase class. It holds public string
 * properties for the vehicle edit screen, three duration unit labels and the session creation
 * screen. Each property carries LocalisableDefault attributes, and each attribute pairs one value
 * of the aliased LocaleEnum with the default text for that locale. Every property can be read
 * publicly but has a protected setter, so only this class or a derived one can assign it. To give
 * a property text for one more locale, add one more attribute with that LocaleEnum value.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        #region Vehicle

        /// <summary>
        /// Button caption. Every property in this part lists the same eight locales: En_US, Es_ES,
        /// Fr_FR, Zh_SG, Zh_HK, Zh_MY, Vi_VN and De_DE. In this caption the Latin-script texts are
        /// all capitals, while the three Chinese entries have no letter case. Keep a new locale's
        /// caption in capitals so it matches the others.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "REMOVE")]
        [LocalisableDefault(LocaleEnum.Es_ES, "ELIMINAR")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "ENLEVER")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "删除")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "刪除")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "删除")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "TRIỆT")]
        [LocalisableDefault(LocaleEnum.De_DE, "ENTFERNEN")]
        public string Vehicle_Remove_Button { get; protected set; }

        /// <summary>
        /// Button caption paired with Vehicle_Remove_Button and written in the same capital style.
        /// Zh_SG, Zh_HK and Zh_MY share one single-character text here, so editing one of them does
        /// not update the other two.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "SAVE")]
        [LocalisableDefault(LocaleEnum.Es_ES, "SALVAR")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "SAUVEGARDER")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "救")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "救")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "救")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "CỨU")]
        [LocalisableDefault(LocaleEnum.De_DE, "RETTEN")]
        public string Vehicle_Save_Button { get; protected set; }

        /// <summary>
        /// Screen heading in title case for most locales. The Zh_SG and Zh_MY entries use
        /// simplified characters and Zh_HK uses traditional ones. The same split appears in most
        /// Chinese entries in this file.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Edit Vehicle")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Editar vehículo")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Modifier le véhicule")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "编辑车辆")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "編輯車輛")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "编辑车辆")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Chỉnh sửa xe")]
        [LocalisableDefault(LocaleEnum.De_DE, "Fahrzeug bearbeiten")]
        public string Vehicle_Edit_Heading { get; protected set; }

        /// <summary>
        /// Field label. It carries the Vehicle_Add_ prefix but sits in the same region as
        /// Vehicle_Edit_Heading, so the prefix does not tell which screen uses the string.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Nick Name")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Nombre de Nick")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Nom de Nick")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "昵称")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "昵稱")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "昵称")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Tên nick")]
        [LocalisableDefault(LocaleEnum.De_DE, "Spitzname")]
        public string Vehicle_Add_DisplayName { get; protected set; }

        /// <summary>
        /// This is the only property in this part with an En_AU entry, so it lists nine locales
        /// rather than eight. The Es_ES and Fr_FR texts here begin with a lowercase letter, unlike
        /// the En_US label.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Number Plate")]
        [LocalisableDefault(LocaleEnum.En_AU, "License Plate")]
        [LocalisableDefault(LocaleEnum.Es_ES, "matrícula")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "plaque d'immatriculation")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "车牌")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "車牌")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "车牌")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Biển số")]
        [LocalisableDefault(LocaleEnum.De_DE, "Nummernschild")]
        public string Vehicle_Add_Plate { get; protected set; }

        /// <summary>
        /// Field label. The slash-separated pair is kept in every locale, including the three
        /// Chinese entries, which share identical text.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "State/Province")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Estado/Provincia")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "État/Province")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "州/省")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "州/省")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "州/省")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Tiểu bang/Tỉnh")]
        [LocalisableDefault(LocaleEnum.De_DE, "Bundesland/Provinz")]
        public string Vehicle_Add_State { get; protected set; }

        /// <summary>
        /// Field label for the vehicle's type. It lists the same eight locales as the other
        /// Vehicle_Add_ labels and carries no extra regional variant.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Vehicle Type")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Tipo de vehículo")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Type de véhicule")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "车辆类型")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "車輛類型")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "车辆类型")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Loại xe")]
        [LocalisableDefault(LocaleEnum.De_DE, "Fahrzeugtyp")]
        public string Vehicle_Add_Type { get; protected set; }

        /// <summary>
        /// Field label. As with Vehicle_Add_Plate, the Es_ES and Fr_FR texts are lowercase, while
        /// the other Latin-script entries start with a capital.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Country")]
        [LocalisableDefault(LocaleEnum.Es_ES, "país")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "pays")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "国家")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "國家")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "国家")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Quốc gia")]
        [LocalisableDefault(LocaleEnum.De_DE, "Land")]
        public string Vehicle_Add_Country { get; protected set; }

        /// <summary>
        /// The DorriBex brand name is kept untranslated inside every locale's sentence. Keep it that
        /// way when editing.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Allow licence plate to be used for entry and exit into DorriBex License plate enabled parking lots")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Permitir el uso de la matrícula para la entrada y salida a los estacionamientos habilitados para placas de matrícula DorriBex")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Permettre l’utilisation de la plaque d’immatriculation pour l’entrée et la sortie dans les parkings activés par la plaque d’immatriculation DorriBex")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Cho phép sử dụng biển số xe để ra vào các bãi đậu xe hỗ trợ biển số xe DorriBex")]
        [LocalisableDefault(LocaleEnum.De_DE, "Die Verwendung des Nummernschilds für die Ein- und Ausfahrt auf Parkplätzen mit DorriBex-Nummernschild zulassen")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "允许使用车牌进出启用 DorriBex 车牌的停车场")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "允许使用车牌进出启用 DorriBex 车牌的停车场")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "允許使用車牌進出啟用 DorriBex 車牌的停車場")]
        public string Vehicle_Add_Lpr { get; protected set; }

        /// <summary>
        /// Notice shown as plain text. The capitalised MAY in En_US is carried over in capitals as
        /// PEUT, CÓ THỂ and KANN in the Fr_FR, Vi_VN and De_DE texts. The Es_ES and Chinese entries
        /// have no such emphasis. Keep that emphasis if the wording changes.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Credit card pre-authorization MAY be required at some locations")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Es posible que se requiera una autorización previa con tarjeta de crédito en algunas ubicaciones")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Une préautorisation de carte de crédit PEUT être exigée à certains endroits")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Ủy quyền trước thẻ tín dụng CÓ THỂ được yêu cầu tại một số địa điểm")]
        [LocalisableDefault(LocaleEnum.De_DE, "An einigen Standorten KANN eine Vorautorisierung der Kreditkarte erforderlich sein")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "某些地点可能需要信用卡预授权")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "某些地点可能需要信用卡预授权")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "某些地點可能需要信用卡預授權")]
        public string Vehicle_PreAuth_Instructions { get; protected set; }

        /// <summary>
        /// Each locale here holds two sentences. The first is close in meaning to Vehicle_Add_Lpr,
        /// and the second adds the default credit card condition. The two properties are separate,
        /// so editing the wording of one leaves the other unchanged. Zh_SG and Zh_MY hold identical
        /// text.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Allow licence plate to be used for entry and exit into DorriBex License plate enabled parking lots. This feature will not work if you dont have a Default Credit Card setup")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Permitir el uso de matrículas para la entrada y salida de aparcamientos con matrícula DorriBex. Esta función no funcionará si no tienes configurada una tarjeta de crédito predeterminada")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Autoriser l’utilisation des plaques d’immatriculation pour l’entrée et la sortie des parkings équipés par plaques Dorribex. Cette fonctionnalité ne fonctionnera pas si vous n’avez pas configuré une carte de crédit par défaut")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Cho phép biển số xe được sử dụng để ra vào các bãi đậu xe có hỗ trợ biển số xe DorriBex. Tính năng này sẽ không hoạt động nếu bạn không thiết lập Thẻ tín dụng mặc định")]
        [LocalisableDefault(LocaleEnum.De_DE, "Erlauben Sie, dass das Nummernschild für Ein- und Ausfahrt in DorriBex-Parkplätze verwendet werden kann. Diese Funktion funktioniert nicht, wenn du keine Standardkreditkarte eingerichtet hast")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "允许使用车牌号作为进入和出出ZipBy Ride车牌的停车场。如果你没有默认信用卡设置，这个功能将无法使用")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "允许使用车牌号作为进入和出出ZipBy Ride车牌的停车场。如果你没有默认信用卡设置，这个功能将无法使用")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "允許車牌號碼用於進入及出入口，適用於啟用 DorriBex 車牌的停車場。如果你沒有預設信用卡設定，這個功能將無法運作")]
        public string Vehicle_CreditCard_Missing_Warning { get; protected set; }
        #endregion

        #region Enumerations
        #region Mobile

        #region DurationType
        /// <summary>
        /// The first of three duration unit labels grouped under DurationType. They are plain
        /// strings and carry no numeric factor, so nothing here relates hours to minutes or days.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Hours")]
        [LocalisableDefault(LocaleEnum.Es_ES, "horas")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Heures")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "小时")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "小時")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "小时")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Giờ")]
        [LocalisableDefault(LocaleEnum.De_DE, "Stunden")]
        public string Mobile_Enumeration_DurationType_Hours { get; protected set; }

        /// <summary>
        /// Unit label. The Fr_FR text is spelled the same as the En_US one, and the Chinese entries
        /// again split into simplified characters for Zh_SG and Zh_MY and traditional characters
        /// for Zh_HK.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Minutes")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Minutos")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Minutes")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "分钟")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "分鐘")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "分钟")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Phút")]
        [LocalisableDefault(LocaleEnum.De_DE, "Minuten")]
        public string Mobile_Enumeration_DurationType_Minutes { get; protected set; }

        /// <summary>
        /// Unit label. Here all three Chinese entries share one identical character, unlike the
        /// hours and minutes labels, where Zh_HK differs.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Days")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Días")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Jours")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "日")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "日")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "日")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Ngày")]
        [LocalisableDefault(LocaleEnum.De_DE, "Tage")]
        public string Mobile_Enumeration_DurationType_Days { get; protected set; }
        #endregion

        #endregion
        #endregion

        #region using for session
        #region Session

        /// <summary>
        /// Session button caption. Unlike the two vehicle buttons, only the En_US, Vi_VN and De_DE
        /// texts are in capitals. The Es_ES and Fr_FR texts are lowercase.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "CONTINUE")]
        [LocalisableDefault(LocaleEnum.Es_ES, "continuar")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "continuer")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "继续")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "繼續")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "继续")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "TIẾP TỤC")]
        [LocalisableDefault(LocaleEnum.De_DE, "FORTSETZEN")]
        public string Session_Create_Next_Button { get; protected set; }

        /// <summary>
        /// Heading for the parking position field. The En_US text names both a zone and a bay
        /// number, while the Es_ES and Fr_FR texts name only the bay number.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Zone or Bay Number")]
        [LocalisableDefault(LocaleEnum.Es_ES, "Número de bahía")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "Numéro de la baie")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "区域或托架编号")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "區域或托架編號")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "区域或托架编号")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Khu vực hoặc số vịnh")]
        [LocalisableDefault(LocaleEnum.De_DE, "Zonen- oder Buchtnummer")]
        public string Session_Create_Bay2Heading { get; protected set; }

        /// <summary>
        /// Single-word heading on the session creation screen. Its text is kept apart from
        /// Vehicle_Edit_Heading, and as in several labels above, the Es_ES and Fr_FR entries start
        /// in lowercase.
        /// </summary>
        [LocalisableDefault(LocaleEnum.En_US, "Vehicle")]
        [LocalisableDefault(LocaleEnum.Es_ES, "vehículo")]
        [LocalisableDefault(LocaleEnum.Fr_FR, "véhicule")]
        [LocalisableDefault(LocaleEnum.Zh_SG, "车辆")]
        [LocalisableDefault(LocaleEnum.Zh_HK, "車輛")]
        [LocalisableDefault(LocaleEnum.Zh_MY, "车辆")]
        [LocalisableDefault(LocaleEnum.Vi_VN, "Xe")]
        [LocalisableDefault(LocaleEnum.De_DE, "Fahrzeug")]
        public string Session_Create_VehicleHeading { get; protected set; }

        #endregion
        #endregion
    }
}

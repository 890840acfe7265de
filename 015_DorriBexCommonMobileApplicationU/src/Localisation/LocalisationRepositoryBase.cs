/*
 * Keeps a flat table of UI strings keyed by property name. The table is filled by reflecting over
 * the public instance properties of the runtime type, so properties declared in derived classes or
 * in other parts of this partial class are included too. Each string property carries per-locale
 * defaults in LocalisableDefault attributes, and most in the Setting region also carry
 * DisableAutoTranslation. Nothing in this class assigns the properties, so they stay null until a
 * setter is called. Initialise must run after those assignments, because it takes a snapshot that
 * ValueGet and TryValueGet then read by name.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using System;
using System.Collections.Generic;
using System.Reflection;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Snapshot of property values keyed by exact property name, compared case-sensitively by
        /// the default string comparer. It is protected so subclasses can read it or add entries
        /// directly, but any entries added that way are discarded by the next Initialise.
        /// </summary>
        protected readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// Leaves every property null and the dictionary empty, so ValueGet returns the requested
        /// name for every key until Initialise runs.
        /// </summary>
        public LocalisationRepositoryBase() { }
        public void Initialise()
        {
            // Clearing first lets repeated calls rebuild the table from scratch and drops keys
            // whose values were changed since the last call.
            _values.Clear();

            //All property values should be loaded (even if property not returned from server)
            foreach (var prop in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // The cast requires every public instance property to be a string; a property of
                // another type throws InvalidCastException here. A property never assigned is
                // stored as null and its key still exists, so ValueGet returns null for it rather
                // than its name.
                _values[prop.Name] = (string)prop.GetValue(this);
            }
        }

        public string ValueGet(string name)
        {
            string value;
            // On a hit the stored value is returned even when it is null; the name fallback below
            // applies only to absent keys.
            if (_values.TryGetValue(name, out value)) return value;

            // A missing key falls back to the key itself, so before Initialise
            // ValueGet("Error_Title") returns "Error_Title" instead of throwing.
            return name;
        }

        /// <summary>
        /// Lets callers tell a missing key apart from a stored value. There is no name fallback
        /// here, and value is null whenever false is returned.
        /// </summary>
        public bool TryValueGet(string name, out string value)
        {
            return _values.TryGetValue(name, out value);
        }

        #region Setting

        /// <summary>
        /// .NET custom pattern: two-digit day, two-digit month, four-digit year. The slash is the
        /// culture's date-separator placeholder rather than a literal, so a culture with another
        /// separator substitutes its own.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_US, "dd/MM/yyyy")]
        [DisableAutoTranslation]
        public string Date_Format { get; protected set; }

        /// <summary>
        /// {day}, {d}, {th}, {month} and {yyyy} are named tokens rather than numeric placeholders,
        /// so passing this string to string.Format unchanged throws FormatException; it has to be
        /// filled by token replacement instead.
        /// </summary>
        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "{day} {d}{th} {month} {yyyy}")]
        public string Session_Date_Format { get; protected set; }

        /// <summary>
        /// The C# literal yields hh\:mm tt, where the backslash makes the colon a literal
        /// character. With a DateTime of 14:30 under en-US this renders as 02:30 PM: hh gives a
        /// zero-padded 12-hour hour and tt the AM/PM designator.
        /// </summary>
        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "hh\\:mm tt")]
        public string Time_Format { get; protected set; }

        /// <summary>
        /// Composite format with one argument: string.Format(Currency_Format, 12) gives "$ 12.00",
        /// because 0.00 always prints two decimal places.
        /// </summary>
        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "$ {0:0.00}")]
        public string Currency_Format { get; protected set; }

        /// <summary>
        /// One comma-separated string of "Name (Code)" entries that consumers must split
        /// themselves. The last entry, " Other", has no code and is preceded by a space, so
        /// splitting on commas alone keeps that space.
        /// </summary>
        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "Alabama (AL),Alaska (AK),Arizona (AZ),Arkansas (AR),California (CA),Colorado (CO),Connecticut (CT),Delaware (DE),District of Columbia (DC),Florida (FL),Georgia (GA),Hawaii (HI),Idaho (ID),Illinois (IL),Indiana (IN),Iowa (IA),Kansas (KS),Kentucky (KY),Louisiana (LA),Maine (ME),Montana (MT),Nebraska (NE),Nevada (NV),New Hampshire (NH),New Jersey (NJ),New Mexico (NM),New York (NY),North Carolina (NC),North Dakota (ND),Ohio (OH),Oklahoma (OK),Oregon (OR),Maryland (MD),Massachusetts (MA),Michigan (MI),Minnesota (MN),Mississippi (MS),Missouri (MO),Pennsylvania (PA),Rhode Island (RI),South Carolina (SC),South Dakota (SD),Tennessee (TN),Texas (TX),Utah (UT),Vermont (VT),Virginia (VA),Washington (WA),West Virginia (WV),Wisconsin (WI),Wyoming (WY), Other")]
        public string Country_USA_States { get; protected set; }

        /// <summary>
        /// Same "Name (Code)" comma-separated layout, ending without a catch-all entry.
        /// </summary>
        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "Alberta (AB),British Columbia (BC),Manitoba (MB),New Brunswick (NB),Newfoundland and Labrador (NL),Nova Scotia (NS),Ontario (ON),Prince Edward Island (PE),Quebec (QC),Saskatchewan (SK),Northwest Territories (NT),Nunavut (NU),Yukon (YT)")]
        public string Country_Canada_States { get; protected set; }

        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "New South Wales (NSW),Queensland (QLD),South Australia (SA),Tasmania (TAS),Victoria (VIC),Western Australia (WA),Australian Capital Territory (ACT),Northern Territory (NT)")]
        public string Country_Australia_States { get; protected set; }

        /// <summary>
        /// Unlike most properties this one and Customer_1_Support_Email have public setters, so any
        /// caller can change them. The dictionary only reflects such a change after Initialise runs
        /// again.
        /// </summary>
        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "+15555550100")]
        public string Customer_1_Support_Phone { get; set; }

        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "support@helpdesk.example")]
        public string Customer_1_Support_Email { get; set; }

        /// <summary>
        /// Contains no placeholder, so formatting it with string.Format returns the text unchanged
        /// whatever argument is passed.
        /// </summary>
        [DisableAutoTranslation]
        [LocalisableDefault(LocaleEnum.EN_US, "$ -.--")]
        public string Currency_Null { get; protected set; }
        #endregion

        #region Common
        /// <summary>
        /// Each attribute supplies the default for one locale, and the same eight locales are
        /// listed for every string in this region. Stacking several instances on one property only
        /// compiles because LocalisableDefault allows multiple use.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_US, "Ok")]
        [LocalisableDefault(LocaleEnum.ES_ES, "De acuerdo")]
        [LocalisableDefault(LocaleEnum.FR_FR, "D'accord")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "还行")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "還行")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "还行")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Ok")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Okay")]
        public string Ok { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "Error")]
        [LocalisableDefault(LocaleEnum.ES_ES, "error")]
        [LocalisableDefault(LocaleEnum.FR_FR, "erreur")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "错误")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "錯誤")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "错误")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Lỗi")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Fehler")]
        public string Error_Title { get; protected set; }

        /// <summary>
        /// Keyed as "Error_Unknown" in the dictionary, so renaming a property also changes the key
        /// that ValueGet and TryValueGet callers must pass.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_US, "Unknown error")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Error desconocido")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Erreur inconnue")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "未知错误")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "未知錯誤")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "未知错误")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Lỗi không xác định")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Unbekannter Fehler")]
        public string Error_Unknown { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Espera...")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "請稍候。。。")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "请稍候。。。")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Bitte warten...")]
        public string Progress_Title_Default { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "There are some validations errors. Please refer to the input fields for details.")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Hay algunos errores de validación. Consulte los campos de entrada para obtener más información.")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Il y a quelques erreurs de validation. Veuillez vous référer aux champs d’entrée pour plus de détails.")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "存在一些验证错误。详情请参阅输入字段。")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "存在一些驗證錯誤。詳情請參閱輸入欄位。")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "存在一些验证错误。详情请参阅输入字段。")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Có một số lỗi xác thực. Vui lòng tham khảo các trường nhập liệu để biết chi tiết.")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Es gibt einige Validierungsfehler. Details entnehmen Sie bitte den Eingabefeldern.")]
        public string ValidationErrMsg { get; protected set; }

        /// <summary>
        /// The parenthesised suffix is kept in every locale and differs from the one in
        /// Error_Response_Null, so the two messages stay distinguishable on screen.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_US, "Error occurred, Please try again later. (0x01)")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Error, Inténtelo de nuevo más tarde. (0x01)")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Erreur s’est produite, S’il vous plaît essayer à nouveau plus tard. (0x01)")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "发生错误，请稍后重试。（0x01）")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "發生錯誤，請稍後重試。（0x01）")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "发生错误，请稍后重试。（0x01）")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Đã xảy ra lỗi, Vui lòng thử lại sau. (0x01)")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Fehler aufgetreten, bitte versuchen Sie es später noch einmal. (0x01)")]
        public string Error_Http_ServerError { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "No internet connection. Make sure the Wi-Fi or mobile data is turned on, then try again.")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Sin conexión a Internet. Asegúrese de que los datos wi-fi o móviles estén activados y, a continuación, inténtelo de nuevo.")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Pas de connexion Internet. Assurez-vous que les données Wi-Fi ou mobiles sont activées, puis réessayer.")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "没有互联网连接。确保 Wi-Fi 或移动数据网络已打开，然后重试。")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "沒有互聯網連接。確保Wi-Fi或行動資料網路已打開，然後重試。")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "没有互联网连接。确保 Wi-Fi 或移动数据网络已打开，然后重试。")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Không có kết nối internet. Đảm bảo bạn đã bật Wi-Fi hoặc dữ liệu di động, sau đó thử lại.")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Keine Internetverbindung. Stellen Sie sicher, dass das WLAN oder die mobilen Daten aktiviert sind, und versuchen Sie es dann erneut.")]
        public string Error_Network { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "Error occurred, Please try again later. (0x02)")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Error, Inténtelo de nuevo más tarde. (0x02)")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Erreur s’est produite, S’il vous plaît essayer à nouveau plus tard. (0x02)")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "发生错误，请稍后重试。（0x02）")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "發生錯誤，請稍後重試。（0x02）")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "发生错误，请稍后重试。（0x02）")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Đã xảy ra lỗi, Vui lòng thử lại sau. (0x02)")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Fehler aufgetreten, bitte versuchen Sie es später noch einmal. (0x02)")]
        public string Error_Response_Null { get; protected set; }

        /// <summary>
        /// As with every property here, the dictionary holds whatever was assigned before
        /// Initialise. The attribute texts are only metadata on the property and are not what
        /// ValueGet returns.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_US, "Yes")]
        [LocalisableDefault(LocaleEnum.ES_ES, "Sí")]
        [LocalisableDefault(LocaleEnum.FR_FR, "oui")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "是的")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "是的")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "是的")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Có")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Ja")]
        public string Yes { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "No")]
        [LocalisableDefault(LocaleEnum.ES_ES, "No")]
        [LocalisableDefault(LocaleEnum.FR_FR, "Non")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "不")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "不")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "不")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Không")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Nein")]
        public string No { get; protected set; }
        #endregion

        #region DayOfWeek Short Name

        /// <summary>
        /// The Spanish defaults are full day names and the Chinese ones full weekday forms, so
        /// label width varies by locale and layouts cannot assume three characters.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_US, "Mon")]
        [LocalisableDefault(LocaleEnum.ES_ES, "lunes")]
        [LocalisableDefault(LocaleEnum.FR_FR, "lun")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "星期一")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "星期一")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "星期一")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Thứ hai")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Mo")]
        public string Mon_Short { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "Tue")]
        [LocalisableDefault(LocaleEnum.ES_ES, "martes")]
        [LocalisableDefault(LocaleEnum.FR_FR, "mar")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "星期二")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "星期二")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "星期二")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Thứ ba")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Di")]
        public string Tue_Short { get; protected set; }

        [LocalisableDefault(LocaleEnum.EN_US, "Wed")]
        [LocalisableDefault(LocaleEnum.ES_ES, "miércoles")]
        [LocalisableDefault(LocaleEnum.FR_FR, "mer")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "星期三")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "星期三")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "星期三")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Thứ tư")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Mi")]
        public string Wed_Short { get; protected set; }

        /// <summary>
        /// Properties in this region are read by the same reflection pass as all others, so keys
        /// such as "Thu_Short" resolve once Initialise has run.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_US, "Thu")]
        [LocalisableDefault(LocaleEnum.ES_ES, "jueves")]
        [LocalisableDefault(LocaleEnum.FR_FR, "jeu")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "星期四")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "星期四")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "星期四")]
        [LocalisableDefault(LocaleEnum.VI_VN, "Thứ năm")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Do")]
        public string Thu_Short { get; protected set; }

        #endregion
    }
}

/*
 * Declares the text for starting and extending a parking session as string properties on the
 * partial LocalisationRepositoryBase. The text covers time-entry headings, park-for and park-until
 * buttons with their extend counterparts, validation errors, chooser headings with cancel labels,
 * and a priced confirm button. Each of the eighteen properties carries exactly eight
 * LocalisableDefault attributes, one for each locale: English, Spanish, French, Chinese, Chinese
 * Simplified, Chinese Traditional, Vietnamese and German. The attributes hold only default text.
 * The properties start null, and their protected setters mean only this class or a derived one can
 * assign them.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        #region Session Create Levels

        /// <summary>
        /// Every entry follows this shape: a public getter, a protected setter and one default line
        /// per locale. Because the attribute is applied several times to one member,
        /// LocalisableDefault must be declared with AllowMultiple, or none of these declarations
        /// would compile. A locale given no line on a property simply has no default for that
        /// property.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Enter length to stay")]
        [LocalisableDefault(LocaleEnum.SPANISH, "Entrar en longitud para quedarse")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Entrez la longueur pour rester")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "输入停留时间")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "輸入停留時間")]
        [LocalisableDefault(LocaleEnum.CHINESE, "输入停留时间")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Nhập thời gian lưu trú")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Geben Sie die Aufenthaltsdauer ein")]
        public string Session_Create_ParkForTimeHeading { get; protected set; }

        /// <summary>
        /// The blank line after the English entry detaches nothing, because attributes bind to the
        /// next declared member whatever the whitespace. The locale order differs from the heading
        /// above, and attribute order is not significant in C#.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Enter finish time")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Introduzca la hora de finalización")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Entrez l’heure de fin")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Nhập thời gian kết thúc")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Geben Sie die Endzeit ein")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "输入完成时间")]
        [LocalisableDefault(LocaleEnum.CHINESE, "输入完成时间")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "輸入完成時間")]
        public string Session_Create_ParkUntilTimeHeading { get; protected set; }

        /// <summary>
        /// This text contains no braces, so it reads the same whether or not it is passed through
        /// string.Format.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Parking time")]
        [LocalisableDefault(LocaleEnum.SPANISH, "Tiempo de estacionamiento")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Temps de stationnement")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Thời gian đỗ xe")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Parkzeit")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "停车时间")]
        [LocalisableDefault(LocaleEnum.CHINESE, "停车时间")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "停車時間")]
        public string Session_Create_ZonedButtonHeading { get; protected set; }

        /// <summary>
        /// Create-mode button for choosing a length of stay. Its extension counterpart is
        /// Session_Extension_ParkFor_Button, a separate property, so the two wordings can differ
        /// per locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Park For")]
        [LocalisableDefault(LocaleEnum.SPANISH, "Estacionar para")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Se garer pour")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Công viên cho")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Park für")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "泊车")]
        [LocalisableDefault(LocaleEnum.CHINESE, "泊车")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "泊車")]
        public string Session_Create_ParkFor_Button { get; protected set; }

        /// <summary>
        /// Create-mode button for choosing an end time, paired with
        /// Session_Extension_ParkUntil_Button. Text changed here is not picked up by the extension
        /// button.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Park Until")]
        [LocalisableDefault(LocaleEnum.SPANISH, "Estacione hasta")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Garez-vous jusqu’à")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Đỗ xe cho đến khi")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Parken bis")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "泊车至")]
        [LocalisableDefault(LocaleEnum.CHINESE, "泊车至")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "泊車至")]
        public string Session_Create_ParkUntil_Button { get; protected set; }

        /// <summary>
        /// Extension counterpart of Session_Create_ParkFor_Button, with its own independent
        /// defaults.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Extend For")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Extender para")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Se prolonger sur")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Mở rộng cho")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Verlängern für")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "扩展对象")]
        [LocalisableDefault(LocaleEnum.CHINESE, "扩展对象")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "擴展物件")]
        public string Session_Extension_ParkFor_Button { get; protected set; }

        /// <summary>
        /// Extension counterpart of Session_Create_ParkUntil_Button, for choosing an end time when
        /// lengthening a session.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Extend Until")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Extender hasta")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Prolonger jusqu’à")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Gia hạn cho đến khi")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Verlängern bis")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "延长至")]
        [LocalisableDefault(LocaleEnum.CHINESE, "延长至")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "延長至")]
        public string Session_Extension_ParkUntil_Button { get; protected set; }

        /// <summary>
        /// Heading for entering the extra length when extending, the extension counterpart of
        /// Session_Create_ParkForTimeHeading.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Enter length to extend")]
        [LocalisableDefault(LocaleEnum.SPANISH, "Introduzca la longitud que desea ampliar")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Entrez la longueur à étendre")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Nhập chiều dài để mở rộng")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Geben Sie die Länge ein, die verlängert werden soll")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "输入要延伸的长度")]
        [LocalisableDefault(LocaleEnum.CHINESE, "输入要延伸的长度")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "輸入要延伸的長度")]
        public string Session_Extension_ParkForTimeHeading { get; protected set; }

        /// <summary>
        /// Carries the same text in all eight locales as Session_Create_ParkUntilTimeHeading, yet
        /// is its own property. A translation corrected there must therefore be corrected here as
        /// well.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Enter finish time")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Introduzca la hora de finalización")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Entrez l’heure de fin")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Nhập thời gian kết thúc")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Geben Sie die Endzeit ein")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "输入完成时间")]
        [LocalisableDefault(LocaleEnum.CHINESE, "输入完成时间")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "輸入完成時間")]
        public string Session_Extension_ParkUntilTimeHeading { get; protected set; }

        /// <summary>
        /// Validation message text for a zone or bay number that is not accepted when creating a
        /// session.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Zone or Bay Number Invalid")]
        [LocalisableDefault(LocaleEnum.SPANISH, "Número de bahía inválido")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Numéro de baie invalide")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "区域或托架编号无效")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "區域或托架編號無效")]
        [LocalisableDefault(LocaleEnum.CHINESE, "区域或托架编号无效")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Vùng hoặc số vịnh không hợp lệ")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Zonen- oder Buchtnummer ungültig")]
        public string Session_Create_Bay2_Invalid { get; protected set; }

        /// <summary>
        /// Validation message text for a vehicle that is not accepted.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Vehicle Invalid")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Vehículo inválido")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Véhicule invalide")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "车辆无效")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "車輛無效")]
        [LocalisableDefault(LocaleEnum.CHINESE, "车辆无效")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Xe không hợp lệ")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Fahrzeug ungültig")]
        public string Session_Create_Vehicle_Invalid { get; protected set; }

        /// <summary>
        /// Validation message text for a rejected time entry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Time Invalid")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Tiempo inválido")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Temps invalide")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "时间无效")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "時間無效")]
        [LocalisableDefault(LocaleEnum.CHINESE, "时间无效")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Thời gian không hợp lệ")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Zeit ungültig")]
        public string Session_Create_Time_Invalid { get; protected set; }

        /// <summary>
        /// Heading of the vehicle chooser, whose cancel label is the next property.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Choose Vehicle")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Elegir vehículo")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Choisissez véhicule")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "选择车辆")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "選擇車輛")]
        [LocalisableDefault(LocaleEnum.CHINESE, "选择车辆")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Chọn xe")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Fahrzeug wählen")]
        public string Session_Create_Vehicle_Choose_Heading { get; protected set; }

        /// <summary>
        /// Same text in every locale as Session_Create_Duration_Choose_Cancel, but each chooser has
        /// its own property, so the two labels can be changed independently.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "CANCEL")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Cancelar")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Annuler")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "取消")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "取消")]
        [LocalisableDefault(LocaleEnum.CHINESE, "取消")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "HỦY")]
        [LocalisableDefault(LocaleEnum.GERMAN, "ABBRECHEN")]
        public string Session_Create_Vehicle_Choose_Cancel { get; protected set; }

        /// <summary>
        /// Heading of the duration chooser. It is separate from Session_Create_Heading below,
        /// although the English wording of the two is close.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Duration Choose")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Duración Elegir")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Durée Choisir")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "持续时间选择")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "持續時間選擇")]
        [LocalisableDefault(LocaleEnum.CHINESE, "持续时间选择")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Thời lượng Chọn")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Dauer Wählen Sie")]
        public string Session_Create_Duration_Choose_Heading { get; protected set; }

        /// <summary>
        /// Cancel label of the duration chooser, sharing its text with the vehicle chooser's cancel
        /// entry.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "CANCEL")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Cancelar")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Annuler")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "取消")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "取消")]
        [LocalisableDefault(LocaleEnum.CHINESE, "取消")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "HỦY")]
        [LocalisableDefault(LocaleEnum.GERMAN, "ABBRECHEN")]
        public string Session_Create_Duration_Choose_Cancel { get; protected set; }

        /// <summary>
        /// Main heading for choosing a duration when creating a session.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Choose Duration")]

        [LocalisableDefault(LocaleEnum.SPANISH, "Elija Duración")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Choisissez la durée")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "选择持续时间")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "選擇持續時間")]
        [LocalisableDefault(LocaleEnum.CHINESE, "选择持续时间")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Chọn khoảng thời gian")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Wählen Sie Dauer")]
        public string Session_Create_Heading { get; protected set; }

        /// <summary>
        /// Unlike the rest of this region, every default here is a composite format string. When it
        /// is passed to string.Format, an argument for index 0 is required, otherwise a
        /// FormatException is thrown. The dollar sign is literal text, not interpolation, and the
        /// 0.00 format gives exactly two decimals: 4.5 gives CONFIRM $4.50 and 12 gives CONFIRM
        /// $12.00. The decimal separator follows the culture used for formatting, so a German
        /// culture renders 4.5 as $4,50.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "CONFIRM ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.SPANISH, "CONFIRM ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.FRENCH, "CONFIRM ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "确认 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "確認 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.CHINESE, "确认 ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "XÁC NHẬN ${0:0.00}")]
        [LocalisableDefault(LocaleEnum.GERMAN, "BESTÄTIGEN ${0:0.00}")]
        public string Session_Confirm_Next_Button { get; protected set; }
        #endregion Session Create Levels
    }
}

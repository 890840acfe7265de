/*
 * Holds one part of the partial LocalisationRepositoryBase: string properties for the
 * parking-session alarm, session extension, zone map and session creation screens. Each property
 * carries LocalisableDefault attributes, and each attribute pairs a LocaleEnum value with that
 * locale's text. Every property here lists the same eight locales in the same order, so keeping
 * that coverage means giving any new locale or new string a matching attribute on every entry. The
 * getters are public and the setters protected, so only this class or a derived type can assign
 * them, and nothing in this part assigns them. The TransportLib alias shortens the path to the
 * Spellings namespace that holds the locale enumeration.
 */
using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    using TransportLib = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings;
    // ReSharper disable once ClassNeverInstantiated.Global
    public partial class LocalisationRepositoryBase
    {
        // ReSharper disable RedundantArgumentDefaultValue
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Parking Notification")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Notificación de estacionamiento")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Notification de stationnement")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "停车通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "停車通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "停车通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Thông báo đỗ xe")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Benachrichtigung über das Parken")]
        public string Session_Alarm_Heading { get; protected set; }

        /// <summary>
        /// {0} is a composite-format placeholder, and every locale keeps it. Formatted with
        /// string.Format and 10, the EN_GB text reads "Parking will be expiring in 10 minutes" and
        /// the DE_DE text reads "Das Parken läuft in 10 Minuten ab". A translation that dropped {0}
        /// would lose the number without any error. One that added {1} would throw FormatException
        /// when only one argument is supplied.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Parking will be expiring in {0} minutes")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "El estacionamiento expirará en {0} minutos")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Le stationnement expirera dans {0} minutes")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "停车场将在 {0} 分钟内到期")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "停車場將在 {0} 分鐘內到期")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "停车场将在 {0} 分钟内到期")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Bãi đậu xe sẽ hết hạn sau {0} phút")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Das Parken läuft in {0} Minuten ab")]
        public string Session_Alarm_Description { get; protected set; }

        /// <summary>
        /// Carries word for word the same eight texts as Session_Alarm_Heading above. Because it is
        /// a separate property, either one can be reworded without affecting the other.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Parking Notification")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Notificación de estacionamiento")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Notification de stationnement")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "停车通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "停車通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "停车通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Thông báo đỗ xe")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Benachrichtigung über das Parken")]
        public string Session_Extension_Confirm_AlarmHeading { get; protected set; }

        /// <summary>
        /// Heading for the option that asks for a notification before parking ends. Unlike the two
        /// alarm headings above, it is phrased as an action rather than a title.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Notify before end of parking")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Notificar antes de finalizar el estacionamiento")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Avertir avant la fin du stationnement")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "停车结束前通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "停車結束前通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "停车结束前通知")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Thông báo trước khi kết thúc bãi đậu xe")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Benachrichtigen Sie vor dem Ende des Parkens")]
        public string Session_Extension_AlarmHeading { get; protected set; }

        /// <summary>
        /// Validation message saying the notify time must be shorter than the length. None of the
        /// eight texts has a placeholder, so the message cannot show either of the values being
        /// compared.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Notify time must be less thant the length")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "El tiempo de notificación debe ser inferior a la longitud")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Notifier le temps doit être inférieur à la longueur")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "通知时间必须小于长度")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "通知時間必須小於長度")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "通知时间必须小于长度")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Thời gian thông báo phải nhỏ hơn độ dài")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Die Benachrichtigungszeit muss kürzer sein als die Länge")]
        public string Session_Extension_Alarm_Invalid { get; protected set; }

        /// <summary>
        /// Heading for choosing a notification time. It is paired with
        /// Session_Extension_Alarm_Choose_Cancel just below, and both sit under the
        /// Session_Extension_Alarm_Choose prefix.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Notificaiton time choose")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Hora de notificación elegida")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Heure de notification choisir")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "通知时间选择")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "通知時間選擇")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "通知时间选择")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Thời gian thông báo chọn")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Benachrichtigungszeit wählen")]
        public string Session_Extension_Alarm_Choose_Heading { get; protected set; }

        /// <summary>
        /// Mixed-case cancel text, identical in every locale to ZoneMap_Choose_Cancel.
        /// Session_Extension_Duration_Choose_Cancel uses the upper-case form instead, so a change
        /// to casing has to be made per property.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Cancel")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Cancelar")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Annuler")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Hủy")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Abbrechen")]
        public string Session_Extension_Alarm_Choose_Cancel { get; protected set; }

        /// <summary>
        /// Heading for choosing a duration. It is paired with the upper-case
        /// Session_Extension_Duration_Choose_Cancel that follows, not with the mixed-case cancel
        /// used by the alarm chooser.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Duration Choose")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Duración Elegir")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Durée Choisir")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "持续时间选择")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "持續時間選擇")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "持续时间选择")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Thời lượng Chọn")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Dauer Wählen Sie")]
        public string Session_Extension_Duration_Choose_Heading { get; protected set; }

        /// <summary>
        /// The upper-case form of the cancel text. The three Chinese entries are the same
        /// characters as the mixed-case versions because that script has no letter case. Only the
        /// Latin-script locales differ, for example "ABBRECHEN" against "Abbrechen".
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "CANCEL")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "CANCELAR")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "ANNULER")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "HỦY")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "ABBRECHEN")]
        public string Session_Extension_Duration_Choose_Cancel { get; protected set; }

        /// <summary>
        /// Shows the Chinese pattern this file follows throughout. ZH_CN and ZH_SG share the
        /// Simplified text "区域地图", while ZH_HK uses the Traditional form "區域地圖", so an edit to one
        /// Simplified entry normally needs the same edit to the other.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Zone Map")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Mapa de la zona")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Carte de zone")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "区域地图")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "區域地圖")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "区域地图")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Bản đồ khu vực")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Zonenplan")]
        public string ZoneMap_Heading { get; protected set; }

        /// <summary>
        /// Heading for choosing a zone. It is paired with ZoneMap_Choose_Cancel just below,
        /// mirroring the heading-and-cancel pairs used for the alarm and duration choosers.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Choose Zone")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Elija zona")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Choisissez la zone")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "选择区域")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "選擇區域")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "选择区域")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Chọn khu vực")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Zone wählen")]
        public string ZoneMap_Choose_Heading { get; protected set; }

        /// <summary>
        /// Same eight texts as Session_Extension_Alarm_Choose_Cancel, but a separate property, so
        /// the zone chooser's cancel text can be changed alone.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Cancel")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Cancelar")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Annuler")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "取消")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Hủy")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Abbrechen")]
        public string ZoneMap_Choose_Cancel { get; protected set; }

        /// <summary>
        /// Text for a zone search that returns nothing. It has no placeholder, so the search term
        /// cannot be echoed back in the message.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "No matching Zones found")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "No se han encontrado zonas coincidentes")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Aucune zone correspondante trouvée")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "未找到匹配的区域")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "未找到匹配的區域")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "未找到匹配的区域")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Không tìm thấy Vùng phù hợp")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Keine passenden Zonen gefunden")]
        public string ZoneMap_Search_NoResults { get; protected set; }

        /// <summary>
        /// Upper-case button label, in the same style as the upper-case duration cancel. VI_VN uses
        /// "SAU" and DE_DE uses "NÄCHSTER" in capitals.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "NEXT")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "PRÓXIMO")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "PROCHAIN")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "下一个")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "下一個")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "下一个")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "SAU")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "NÄCHSTER")]
        public string ZoneMap_Next_Button { get; protected set; }

        /// <summary>
        /// The "#" is a literal character, not a format placeholder. Passing this text to
        /// string.Format inserts nothing, so any zone number has to be added next to it by whatever
        /// displays the label. The Latin-script texts keep a space before "#", while the Chinese
        /// texts place "#" directly after the character.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "ZONE #")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "ZONA #")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "ZONE #")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "区#")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "區#")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "区#")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "KHU #")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "ZONE #")]
        public string ZoneMap_Zone_Label { get; protected set; }

        /// <summary>
        /// Zone number heading for the session-creation screen. It is separate from the ZoneMap_
        /// properties even though it names the same concept, so the two screens can word it
        /// differently.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Zone Number")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Número de zona")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Numéro de zone")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "区域编号")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "區域編號")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "区域编号")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Số vùng")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Zonennummer")]
        public string Session_Create_ZoneHeading { get; protected set; }

        /// <summary>
        /// Bay number heading for session creation, paired with Session_Create_Bay_Invalid below.
        /// The Chinese texts use the Simplified and Traditional split described for
        /// ZoneMap_Heading.
        /// </summary>
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Bay Number")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Número de bahía")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Numéro de baie")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "托架编号")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "托架編號")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "托架编号")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Số vịnh")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Bay-Nummer")]
        public string Session_Create_BayHeading { get; protected set; }

        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.EN_GB, "Bay Number Invalid")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_MX, "Número de bahía no válido")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_CA, "Numéro de baie non valide")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_CN, "托架号无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_HK, "托架號無效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ZH_SG, "托架号无效")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VI_VN, "Số Bay không hợp lệ")]
        [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_DE, "Bay-Nummer ungültig")]
        public string Session_Create_Bay_Invalid { get; protected set; }

        // ReSharper restore RedundantArgumentDefaultValue
    }
}

/*
 * Declares localisable string properties for booking lists, session transfer, a foreground
 * notification and door detection on the partial LocalisationRepositoryBase. Each property carries
 * one LocalisableDefault attribute per locale, and each attribute pairs a LocaleEnum value with
 * that locale's default text. Every property here lists the same eight locales: EN_GB, ES_ES,
 * FR_FR, ZH_CN, ZH_TW, ZH_HK, VI_VI and DE_DE. No property has an initializer, so each one holds
 * null until code in this class or a derived type assigns it through the protected setter. The
 * alias fixes which LocaleEnum the attributes name, whatever the imported namespaces also contain.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    using System.Resources;

    using DorriBex.Common.Mobile.Application.UserLib.Attributes;
    using DorriBex.Common.Mobile.TransportLib.Enumerations;
    using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;

    public partial class LocalisationRepositoryBase
	{
        /// <summary>
        /// Every property in the file lists its locales in the same order: EN_GB, ES_ES, FR_FR, the
        /// three Chinese locales, VI_VI, then DE_DE. Keeping that order for a new locale or a new
        /// property makes a missing entry easy to spot.
        /// </summary>
        [LocalisableDefault(LocaleEnum.EN_GB, "Current Reservations")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Reservas actuales")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Réservations en cours")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "当前预订")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "當前預訂")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "当前预订")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Đặt chỗ hiện tại")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Aktuelle Buchungen")]
        public string Booking_Current_Heading { get; protected set; }
		/// <summary>
		/// In every property in this file, the ZH_HK text is character for character the same as
		/// the ZH_CN text in simplified characters, not the ZH_TW traditional one. Editing a ZH_CN
		/// text therefore leaves the matching ZH_HK text unchanged until it is edited too.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Session History")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Historial de sesiones")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Historique de la session")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "会话历史记录")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "會話歷史記錄")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "会话历史记录")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Lịch sử phiên")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Sitzungsverlauf")]
        public string Session_History_Heading { get; protected set; }
		/// <summary>
		/// The three button properties share the Booking_Booking prefix, while the
		/// current-reservations heading above uses only Booking_. A search on Booking_Booking finds
		/// the buttons but not that heading.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "New Reservation")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Nueva reserva")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Nouvelle réservation")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "新预订")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "新預訂")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "新预订")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Đặt chỗ mới")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Neue Buchung")]
        public string Booking_BookingNew_Button { get; protected set; }
		/// <summary>
		/// In all eight locales this text differs from Booking_BookingCurrent_Button only in the
		/// word for historical versus current. Keeping that parallel wording means editing both
		/// properties together.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Historical Reservations")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Reservas históricas")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Réservations historiques")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "历史预订")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "歷史預訂")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "历史预订")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Đặt chỗ lịch sử")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Historische Buchungen")]
        public string Booking_BookingHistorical_Button { get; protected set; }
		/// <summary>
		/// These texts match Booking_Current_Heading exactly in all eight locales, but the two are
		/// separate properties. A wording change made to one must be copied to the other by hand,
		/// or the heading and the button will drift apart.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Current Reservations")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Reservas actuales")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Réservations en cours")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "当前预订")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "當前預訂")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "当前预订")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Đặt chỗ hiện tại")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Aktuelle Buchungen")]
        public string Booking_BookingCurrent_Button { get; protected set; }
		/// <summary>
		/// The EN_GB text here, "Transferring session", differs from SessionTransfer_Button's
		/// "Transfer Session". The ES_ES, FR_FR and three Chinese texts are identical between the
		/// two properties, and only VI_VI and DE_DE differ. Rewording one of the shared texts
		/// leaves the other property's copy unchanged.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Transferring session")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Sesión de transferencia")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Session de transfert")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "转移会话")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "轉移會話")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "转移会话")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Phiên chuyển tiếp")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Übertragung der Sitzung")]
        public string SessionTransfer_Progress { get; protected set; }
		/// <summary>
		/// The digit count is written into each of the eight texts, so changing the length of a
		/// DorriBex Id means editing every one of them.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "DorriBex Id should be 12 digits")]
		[LocalisableDefault(LocaleEnum.ES_ES, "DorriBex Id debe tener 12 dígitos")]
		[LocalisableDefault(LocaleEnum.FR_FR, "DorriBex Id doit être de 12 chiffres")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "DorriBex Id 应为 12 位数字")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "DorriBex Id 應為12位數位")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "DorriBex Id 应为 12 位数字")]
        [LocalisableDefault(LocaleEnum.VI_VI, "DorriBex Id phải có 12 chữ số")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Die DorriBex-ID sollte 12-stellig sein")]
        public string SessionTransfer_DorriBexId_Invalid { get; protected set; }
		/// <summary>
		/// In every locale these texts are the same as those of SessionTransfer_PopupTitle.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Session Transfer")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Transferir sesión")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Transfert de session")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "会话转移")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "會話轉移")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "会话转移")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Chuyển phiên")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Übertragung von Sitzungen")]
        public string SessionTransfer_Heading { get; protected set; }
		/// <summary>
		/// Because this is a separate property from SessionTransfer_Heading, it can be given
		/// different text without touching the heading, even though both carry identical texts in
		/// all eight locales today.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Session Transfer")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Transferir sesión")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Transfert de session")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "会话转移")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "會話轉移")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "会话转移")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Chuyển phiên")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Übertragung von Sitzungen")]
        public string SessionTransfer_PopupTitle { get; protected set; }
		/// <summary>
		/// The EN_GB text puts the verb first, "Transfer Session", while the heading and popup
		/// title read "Session Transfer". The VI_VI text also differs from the one
		/// SessionTransfer_Progress uses.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Transfer Session")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Sesión de transferencia")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Session de transfert")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "转移会话")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "轉移會話")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "转移会话")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Phiên chuyển nhượng")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Transfer-Sitzung")]
        public string SessionTransfer_Button { get; protected set; }
		/// <summary>
		/// Here the id is written as one word, DorriBexId, while the validation message writes it as
		/// two, so matching on either form will not find both.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Please provide a DorriBexId of the person you wish to transfer the session to.")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Proporcione un DorriBexId de la persona a la que desea transferir la sesión.")]
		[LocalisableDefault(LocaleEnum.FR_FR, "S’il vous plaît fournir un DorriBexId de la personne que vous souhaitez transférer la session à.")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "请提供您希望将会话转移到的人员的 DorriBexId。")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "請提供您希望將會話轉移到的人員的 DorriBexId。")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "请提供您希望将会话转移到的人员的 DorriBexId。")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Vui lòng cung cấp DorriBexId của người bạn muốn chuyển phiên đến.")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Bitte geben Sie eine DorriBexId der Person an, an die Sie die Sitzung übertragen möchten.")]
        public string SessionTransfer_DorriBexId { get; protected set; }
		/// <summary>
		/// Five locales include the DorriBex name, but the ZH_CN, ZH_TW and ZH_HK texts do not. A
		/// search for the name across these defaults finds five of the eight entries.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Ready For DorriBex")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Listo para DorriBex")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Prêt pour DorriBex")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "准备拉链")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "準備拉鍊")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "准备拉链")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Sẵn sàng cho DorriBex")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Bereit für DorriBex")]
        public string Notification_ForegroundMessage { get; protected set; }
		/// <summary>
		/// Each locale packs two sentences into this one string, with no separate title property,
		/// and no locale ends it with a full stop. The name does not follow the Section_Item
		/// pattern the other properties use, so grouping by prefix will not place it with the
		/// Detection_Door entries.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Gate Not Responding. Please use Intercom")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Puerta no responde. Por favor, utilice intercomunicador")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Porte ne répond pas. Veuillez utiliser Intercom")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "门没有响应。请使用对讲机")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "門沒有回應。請使用對講機")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "门没有响应。请使用对讲机")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Cổng không trả lời. Vui lòng sử dụng Intercom")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Gate reagiert nicht. Bitte nutzen Sie die Gegensprechanlage")]
        public string GateNotRespMsg { get; protected set; }
		/// <summary>
		/// This outcome has only a title property here, while the invalid-access outcome has both a
		/// title and a message. Its texts speak of access being granted, not of a door opening.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Access Granted")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Acceso concedido")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Accès accordé")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "已授予访问权限")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "已授予訪問許可權")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "已授予访问权限")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Quyền truy cập được cấp")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Zugriff gewährt")]
        public string Detection_Door_OpenedTitle { get; protected set; }
		/// <summary>
		/// This is the title half of a pair; the body text for the same outcome is
		/// Detection_Door_InvalidAccessMsg, and the two must be changed together to stay
		/// consistent.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Invalid access")]
		[LocalisableDefault(LocaleEnum.ES_ES, "Acceso no válido")]
		[LocalisableDefault(LocaleEnum.FR_FR, "Accès non valide")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "无效访问")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "無效訪問")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "无效访问")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Truy cập không hợp lệ")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Ungültiger Zugriff")]
        public string Detection_Door_InvalidAccessTitle { get; protected set; }
		/// <summary>
		/// Unlike GateNotRespMsg, every locale's text ends with a full stop, using "。" in the three
		/// Chinese texts.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Failed to open the door due to invalid access.")]
		[LocalisableDefault(LocaleEnum.ES_ES, "No se pudo abrir la puerta debido al acceso no válido.")]
		[LocalisableDefault(LocaleEnum.FR_FR, "N’a pas ouvert la porte en raison d’un accès invalide.")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "由于访问无效，无法打开门。")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "由於訪問無效，無法打開門。")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "由于访问无效，无法打开门。")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Không thể mở cửa do truy cập không hợp lệ.")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Die Tür konnte aufgrund eines ungültigen Zugriffs nicht geöffnet werden.")]
        public string Detection_Door_InvalidAccessMsg { get; protected set; }
		/// <summary>
		/// EN_GB and DE_DE start with a capital letter while ES_ES and FR_FR are all lower case, so
		/// casing is not uniform across locales. This is the only property in the file whose ZH_CN,
		/// ZH_TW and ZH_HK texts are all the same.
		/// </summary>
		[LocalisableDefault(LocaleEnum.EN_GB, "Presence")]
		[LocalisableDefault(LocaleEnum.ES_ES, "presencia")]
		[LocalisableDefault(LocaleEnum.FR_FR, "présence")]
        [LocalisableDefault(LocaleEnum.ZH_CN, "存在")]
        [LocalisableDefault(LocaleEnum.ZH_TW, "存在")]
        [LocalisableDefault(LocaleEnum.ZH_HK, "存在")]
        [LocalisableDefault(LocaleEnum.VI_VI, "Mặt")]
        [LocalisableDefault(LocaleEnum.DE_DE, "Anwesenheit")]
        public string Detection_Door_Presence_Title { get; protected set; }
    }
}

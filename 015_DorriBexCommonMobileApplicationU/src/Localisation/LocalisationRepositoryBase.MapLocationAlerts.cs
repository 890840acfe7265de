/*
 * Declares user-facing strings for cancelling a booking, for map location prompts and for what
 * must be enabled before gates and doors can be opened, as string properties of the partial
 * LocalisationRepositoryBase. Each property carries eight LocalisableDefault attributes, one per
 * locale, and each attribute pairs a LocaleEnum value with the default text for that locale.
 * Attributes are only metadata, so each property stays null until other code reads them and
 * assigns a value. The public setters let that value be replaced. Because the class is partial,
 * each property name must stay unique across every part of the class.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
  public partial class LocalisationRepositoryBase
  {
    /// <summary>
    /// Kept as a question in every locale so it reads as a confirmation prompt. Mandarin_SG repeats
    /// the Mandarin_CN text in every property here, while Mandarin_HK is written in traditional
    /// characters.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Are you sure you want to cancel this Reservation?")]
    [LocalisableDefault(LocaleEnum.ES_ES, "¿Estás seguro de que quieres cancelar esta Reserva?")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Êtes-vous sûr de vouloir annuler cette réservation ?")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Bạn có chắc chắn muốn hủy Đặt phòng này không?")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Sind Sie sicher, dass Sie diese Reservierung stornieren möchten?")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "您确定要取消此预订吗？")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "您确定要取消此预订吗？")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "您確定要取消此預訂嗎？")]
    public string Booking_Cancel_Confirm_Heading { get; set; }

    /// <summary>
    /// Each locale ends in an ellipsis. The Mandarin entries use three ideographic full stops
    /// instead of three ASCII dots, so any code that trims or matches on "..." would not treat
    /// these the same way.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Please Wait...")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Espera...")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Veuillez patienter...")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Hãy chờ...")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Bitte warten...")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "请稍候。。。")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "请稍候。。。")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "請稍候。。。")]
    public string Booking_Cancel_PleaseWait { get; set; }

    /// <summary>
    /// A bare status word with no final punctuation, unlike the sentences around it. All three
    /// Mandarin locales share the same two characters because simplified and traditional script
    /// write them alike.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Cancelled")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Anulado")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Annulé")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Bị hủy bỏ")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Abgebrochen")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "取消")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "取消")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "取消")]
    public string Booking_Status_Cancelled { get; set; }

    /// <summary>
    /// In every locale this holds the same text as Map_Location_Required_Alert_Message below. The
    /// two are separate properties, so editing the defaults of one leaves the other unchanged.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location must be turned on to view the map")]
    [LocalisableDefault(LocaleEnum.ES_ES, "La ubicación debe estar activada para ver el mapa")]
    [LocalisableDefault(LocaleEnum.FR_FR, "L’emplacement doit être activé pour afficher la carte")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Vị trí phải được bật để xem bản đồ")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Der Standort muss aktiviert sein, um die Karte anzuzeigen")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "必须打开位置才能查看地图")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "必须打开位置才能查看地图")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "必須打開位置才能查看地圖")]
    public string Map_Location_Required_Label { get; set; }

    /// <summary>
    /// Its defaults match PushIt_Location_Required_Alert_Heading word for word in all eight
    /// locales. It is still a separate property, so changing this one does not change the
    /// gate-and-door heading.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Ubicación")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Emplacement")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Vị trí")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Ort")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "位置")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "位置")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "位置")]
    public string Map_Location_Required_Alert_Heading { get; set; }

    /// <summary>
    /// The French text uses a typographic apostrophe (’) rather than an ASCII one, as do the other
    /// French location strings in this part. An edit should keep that character so the French
    /// wording stays consistent.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location must be turned on to view the map")]
    [LocalisableDefault(LocaleEnum.ES_ES, "La ubicación debe estar activada para ver el mapa")]
    [LocalisableDefault(LocaleEnum.FR_FR, "L’emplacement doit être activé pour afficher la carte")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Vị trí phải được bật để xem bản đồ")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Der Standort muss aktiviert sein, um die Karte anzuzeigen")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "必须打开位置才能查看地图")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "必须打开位置才能查看地图")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "必須打開位置才能查看地圖")]
    public string Map_Location_Required_Alert_Message { get; set; }

    /// <summary>
    /// In each locale this text is exactly the first sentence of
    /// Map_Location_Permission_Required_Alert_Message. That property then adds the question about
    /// opening settings, so this one states the requirement without asking the user anything.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location permission must be granted to view the map")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Se debe conceder permiso de ubicación para ver el mapa")]
    [LocalisableDefault(LocaleEnum.FR_FR, "L’autorisation de localisation doit être accordée pour afficher la carte")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Quyền vị trí phải được cấp để xem bản đồ")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Zum Anzeigen der Karte muss eine Standortberechtigung erteilt werden")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "必须授予位置权限才能查看地图")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "必须授予位置权限才能查看地图")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "必須授予位置許可權才能查看地圖")]
    public string Map_Location_Permission_Required_Label { get; set; }

    /// <summary>
    /// Its defaults are identical in every locale to
    /// PushIt_Location_Permission_Required_Alert_Heading at the end of this part. The Vietnamese
    /// entry is a longer phrase than the two-word headings in the other European locales.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location Permission")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Permiso de ubicación")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Autorisation de localisation")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Quyền truy cập thông tin vị trí")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Standort-Berechtigung")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "位置权限")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "位置权限")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "位置許可權")]
    public string Map_Location_Permission_Required_Alert_Heading { get; set; }

    /// <summary>
    /// Every locale keeps the product name DorriBex untranslated and ends on a question inviting the
    /// user to open settings. Any rewording should keep it a question in every locale, so the
    /// alert's answer options still fit the wording.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location permission must be granted to view the map. Do you want to open DorriBex settings now?")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Se debe conceder permiso de ubicación para ver el mapa. ¿Quieres abrir la configuración de DorriBex ahora?")]
    [LocalisableDefault(LocaleEnum.FR_FR, "L’autorisation de localisation doit être accordée pour afficher la carte. Voulez-vous ouvrir les paramètres de DorriBex maintenant ?")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Quyền vị trí phải được cấp để xem bản đồ. Bạn có muốn mở cài đặt DorriBex ngay bây giờ không?")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Zum Anzeigen der Karte muss eine Standortberechtigung erteilt werden. Möchten Sie die DorriBex-Einstellungen jetzt öffnen?")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "必须授予位置权限才能查看地图。您现在要打开 DorriBex 设置吗？")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "必须授予位置权限才能查看地图。您现在要打开 DorriBex 设置吗？")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "必須授予位置許可權才能查看地圖。您現在要打開 DorriBex 設定嗎？")]
    public string Map_Location_Permission_Required_Alert_Message { get; set; }

    /// <summary>
    /// Same defaults as Map_Location_Required_Alert_Heading. Because it is held as a separate
    /// property, the heading of the gate-and-door alert can be reworded without touching the map
    /// alert.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Ubicación")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Emplacement")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Vị trí")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Ort")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "位置")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "位置")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "位置")]
    public string PushIt_Location_Required_Alert_Heading { get; set; }

    /// <summary>
    /// States a requirement and does not ask a question, unlike the map permission message. Nothing
    /// in the wording invites a yes-or-no answer, so it fits an alert that is only acknowledged.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location must be turned on to be able to open gates and doors")]
    [LocalisableDefault(LocaleEnum.ES_ES, "La ubicación debe estar activada para poder abrir portones y puertas")]
    [LocalisableDefault(LocaleEnum.FR_FR, "L’emplacement doit être activé pour pouvoir ouvrir les portails et les portes.")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Vị trí phải được bật để có thể mở cổng và cửa ra vào")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Der Standort muss eingeschaltet sein, um Tore und Türen öffnen zu können")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "位置必须打开才能打开大门和门")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "位置必须打开才能打开大门和门")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "位置必須打開才能打開大門和門")]
    public string PushIt_Location_Required_Alert_Message { get; set; }

    /// <summary>
    /// The English, Spanish, French, Vietnamese and German entries keep the word Bluetooth
    /// unchanged. The Mandarin locales translate it, in simplified characters for CN and SG and
    /// traditional characters for HK.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "蓝牙")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "蓝牙")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "藍牙")]
    public string PushIt_Bluetooth_Required_Alert_Heading { get; set; }

    /// <summary>
    /// In English, Spanish, French, Vietnamese and German it ends with the same phrase as
    /// PushIt_Location_Required_Alert_Message, so the location and Bluetooth alerts read as
    /// parallel requirements for the same action.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Bluetooth must be turned on to be able to open gates and doors")]
    [LocalisableDefault(LocaleEnum.ES_ES, "El Bluetooth debe estar activado para poder abrir portones y puertas")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Le Bluetooth doit être activé pour pouvoir ouvrir les portails et les portes")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Bluetooth phải được bật để có thể mở cổng và cửa ra vào")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Bluetooth muss eingeschaltet sein, um Tore und Türen öffnen zu können")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "必须打开蓝牙才能打开门和门")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "必须打开蓝牙才能打开门和门")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "必須打開藍牙才能打開門和門")]
    public string PushIt_Bluetooth_Required_Alert_Message { get; set; }

    /// <summary>
    /// English writes CreditCard as one word, both here and in the message below. Every
    /// non-Mandarin entry ends with a trailing space while the Mandarin entries do not. That space
    /// is part of the stored string, so anything that joins or compares the value will see it.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "CreditCard ")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Tarjeta de crédito ")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Carte de crédit ")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Thẻ tín dụng ")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Kreditkarte ")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "信用卡")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "信用卡")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "信用卡")]
    public string PushIt_CreditCard_Required_Alert_Heading { get; set; }

    /// <summary>
    /// The wording asks for a default card, not just any card, in every locale. The German entry
    /// uses the impersonal "Man muss", while the other European locales address the user directly.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "You must have a default CreditCard to be able to open gates and doors")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Debes tener una tarjeta de crédito predeterminada para poder abrir puertas y portones")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Vous devez avoir une carte de crédit par défaut pour pouvoir ouvrir les portes et les portes")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Bạn phải có Thẻ tín dụng mặc định để có thể mở cổng và cửa ra vào")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Man muss eine Standard-Kreditkarte besitzen, um Tore und Türen öffnen zu können")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "你必须持有默认信用卡才能开门")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "你必须持有默认信用卡才能开门")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "您必須持有預設信用卡才能開啟大門和門")]
    public string PushIt_CreditCard_Required_Alert_Message { get; set; }

    /// <summary>
    /// Defaults identical to Map_Location_Permission_Required_Alert_Heading in all eight locales.
    /// It is kept separate so the gate-and-door permission heading can be changed on its own.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN_US, "Location Permission")]
    [LocalisableDefault(LocaleEnum.ES_ES, "Permiso de ubicación")]
    [LocalisableDefault(LocaleEnum.FR_FR, "Autorisation de localisation")]
    [LocalisableDefault(LocaleEnum.VI_VN, "Quyền truy cập thông tin vị trí")]
    [LocalisableDefault(LocaleEnum.DE_DE, "Standort-Berechtigung")]
    [LocalisableDefault(LocaleEnum.Mandarin_CN, "位置权限")]
    [LocalisableDefault(LocaleEnum.Mandarin_SG, "位置权限")]
    [LocalisableDefault(LocaleEnum.Mandarin_HK, "位置許可權")]
    public string PushIt_Location_Permission_Required_Alert_Heading { get; set; }
  }
}

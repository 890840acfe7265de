/*
 * Declares part of the partial LocalisationRepositoryBase: public string properties for door,
 * gate, credit card, presence and location-permission messages, each tagged with
 * LocalisableDefault attributes that pair a LocaleEnum value with default text. Every property
 * carries exactly eight attributes, one each for ENGLISH, mXICO, FRENCH, CHINESE_SIMPLIFIED1,
 * CHINESE_TRADITIONAL, CHINESE_SIMPLIFIED, VIETNAMESE and GERMAN. Attributes are only metadata, so
 * each property stays null until code in this class or a derived one assigns it through its
 * protected setter. The alias here binds the short name LocaleEnum to the Spellings enumeration
 * type, whatever the other imported namespaces contain.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        /// <summary>
        /// Default texts for the door presence message; for GERMAN the value is the "Hoppla! …"
        /// sentence. Detection_P_RespMsg below carries the same eight texts, so editing one
        /// property's defaults leaves the other unchanged. As in every entry here, the
        /// CHINESE_SIMPLIFIED1 and CHINESE_SIMPLIFIED texts are identical, so a change to one needs
        /// the same change to the other if they are to stay matched.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Oops! DorriBex not used on entry. Please press intercom for assistance.")]
        [LocalisableDefault(LocaleEnum.mXICO, "¡Vaya! DorriBex no se utiliza en la entrada. Por favor, presione intercomunicador para obtener ayuda.")]
        [LocalisableDefault(LocaleEnum.FRENCH, "oups! DorriBex pas utilisé à l’entrée. S’il vous plaît appuyez sur interphone pour obtenir de l’aide.")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "哎呀！DorriBex 在进入时不使用。请按对讲机寻求帮助。")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "哎呀！DorriBex 在進入時不使用。請按對講機尋求説明。")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "哎呀！DorriBex 在进入时不使用。请按对讲机寻求帮助。")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Rất tiếc! DorriBex không được sử dụng khi nhập cảnh. Vui lòng nhấn liên lạc nội bộ để được hỗ trợ.")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Hoppla! DorriBex wird bei der Eingabe nicht verwendet. Bitte drücken Sie die Gegensprechanlage, um Hilfe zu erhalten.")]
        public string Detection_Door_Presence_Message { get; protected set; }

        /// <summary>
        /// All eight locale defaults for this notification are empty strings. Any text must
        /// therefore come from whatever later assigns the property through its protected setter.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "")]
        [LocalisableDefault(LocaleEnum.mXICO, "")]
        [LocalisableDefault(LocaleEnum.FRENCH, "")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "")]
        [LocalisableDefault(LocaleEnum.GERMAN, "")]
        public string Door_ProcessingNotificationMessage { get; protected set; }

        /// <summary>
        /// Text for a rejected credit card at a door. CreditCardInvalidNotificationMessage further
        /// down holds the same eight texts under a name without the Door_ prefix, and the two are
        /// separate properties with separate defaults.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Invalid Credit Card, door not opened")]
        [LocalisableDefault(LocaleEnum.mXICO, "Tarjeta de crédito no válida, puerta no abierta")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Carte de crédit invalide, porte non ouverte")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "无效的信用卡，门未打开")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "無效的信用卡，門未打開")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "无效的信用卡，门未打开")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Thẻ tín dụng không hợp lệ, cửa không mở")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Ungültige Kreditkarte, Tür nicht geöffnet")]
        public string Door_CreditCardInvalidNotificationMessage { get; protected set; }

        /// <summary>
        /// Short status text shown when a door does not respond; for example, the mXICO default is
        /// "Puerta que no responde". Callers get null rather than this text until the property has
        /// been assigned.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Door Not Responding")]
        [LocalisableDefault(LocaleEnum.mXICO, "Puerta que no responde")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Porte ne répondant pas")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "门没有响应")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "門沒有回應")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "门没有响应")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Cửa không phản hồi")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Tür reagiert nicht")]
        public string Door_NotRespondingMessage { get; protected set; }

        /// <summary>
        /// Title text for the manual lane approach; the matching message property that follows has
        /// only empty defaults, so this title is the only non-empty text for that case.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Goto App")]
        [LocalisableDefault(LocaleEnum.mXICO, "Ir a la aplicación")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Aller à l'App")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "转到应用")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "轉到應用")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "转到应用")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Ứng dụng Goto")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Gehe zur App")]
        public string ManualLane_Approaching_Title { get; protected set; }

        /// <summary>
        /// Empty defaults in all eight locales, like Door_ProcessingNotificationMessage above.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "")]
        [LocalisableDefault(LocaleEnum.mXICO, "")]
        [LocalisableDefault(LocaleEnum.FRENCH, "")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "")]
        [LocalisableDefault(LocaleEnum.GERMAN, "")]
        public string ManualLane_Approaching_Message { get; protected set; }

        /// <summary>
        /// Title of the credit card error pair; the next property holds the longer sentence that
        /// goes with it, and both cover the same eight locales.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Credit card error")]
        [LocalisableDefault(LocaleEnum.mXICO, "Error de tarjeta de crédito")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Erreur de carte de crédit")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "信用卡错误")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "信用卡錯誤")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "信用卡错误")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Lỗi thẻ tín dụng")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Kreditkartenfehler")]
        public string Detection_CreditCardErrorTitle { get; protected set; }

        /// <summary>
        /// Full sentence for a gate that stayed shut after a credit card error; for FRENCH the
        /// default is "N’a pas ouvert la porte en raison d’une erreur de carte de crédit."
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Failed to open the gate due to credit card error.")]
        [LocalisableDefault(LocaleEnum.mXICO, "No se pudo abrir la puerta debido a un error en la tarjeta de crédito.")]
        [LocalisableDefault(LocaleEnum.FRENCH, "N’a pas ouvert la porte en raison d’une erreur de carte de crédit.")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "由于信用卡错误，无法打开大门。")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "由於信用卡錯誤，無法打開大門。")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "由于信用卡错误，无法打开大门。")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Không thể mở cổng do lỗi thẻ tín dụng.")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Das Tor konnte aufgrund eines Kreditkartenfehlers nicht geöffnet werden.")]
        public string Detection_CreditCardErrorMessage { get; protected set; }

        /// <summary>
        /// Title announcing that the gate opened. No matching message property appears in this part
        /// of the class, so only a title is defined for this outcome here.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Gate opened")]
        [LocalisableDefault(LocaleEnum.mXICO, "Puerta abierta")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Porte ouverte")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "大门打开")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "大門打開")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "大门打开")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Cổng mở")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Tor geöffnet")]
        public string Detection_GateOpenedTitle { get; protected set; }

        /// <summary>
        /// Title of the invalid access pair; Detection_InvalidAccessMsg below supplies the
        /// sentence, and each locale's title and sentence are listed in the same order.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Invalid access")]
        [LocalisableDefault(LocaleEnum.mXICO, "Acceso no válido")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Accès non valide")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "无效访问")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "無效訪問")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "无效访问")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Truy cập không hợp lệ")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Ungültiger Zugriff")]
        public string Detection_InvalidAccessTitle { get; protected set; }

        /// <summary>
        /// Sentence for a gate that stayed shut because access was invalid; for VIETNAMESE the
        /// default is "Không thể mở cổng do truy cập không hợp lệ."
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Failed to open the gate due to invalid access.")]
        [LocalisableDefault(LocaleEnum.mXICO, "No se pudo abrir la puerta debido al acceso no válido.")]
        [LocalisableDefault(LocaleEnum.FRENCH, "N’a pas ouvert la porte en raison d’un accès non valide.")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "由于访问无效，无法打开门。")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "由於訪問無效，無法打開門。")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "由于访问无效，无法打开门。")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Không thể mở cổng do truy cập không hợp lệ.")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Das Tor konnte aufgrund eines ungültigen Zugriffs nicht geöffnet werden.")]
        public string Detection_InvalidAccessMsg { get; protected set; }

        /// <summary>
        /// One-word title for the presence response; the following Detection_P_RespMsg gives the
        /// sentence that goes with it.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Presence")]
        [LocalisableDefault(LocaleEnum.mXICO, "presencia")]
        [LocalisableDefault(LocaleEnum.FRENCH, "présence")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "存在")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "存在")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "存在")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Mặt")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Anwesenheit")]
        public string Detection_P_RespTitle { get; protected set; }

        /// <summary>
        /// Same eight texts as Detection_Door_Presence_Message at the top, kept as a separate
        /// property, so each one's defaults must be edited on its own.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Oops! DorriBex not used on entry. Please press intercom for assistance.")]
        [LocalisableDefault(LocaleEnum.mXICO, "¡Vaya! DorriBex no se utiliza en la entrada. Por favor, presione intercomunicador para obtener ayuda.")]
        [LocalisableDefault(LocaleEnum.FRENCH, "oups! DorriBex pas utilisé à l’entrée. S’il vous plaît appuyez sur interphone pour obtenir de l’aide.")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "哎呀！DorriBex 在进入时不使用。请按对讲机寻求帮助。")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "哎呀！DorriBex 在進入時不使用。請按對講機尋求説明。")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "哎呀！DorriBex 在进入时不使用。请按对讲机寻求帮助。")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Rất tiếc! DorriBex không được sử dụng khi nhập cảnh. Vui lòng nhấn liên lạc nội bộ để được hỗ trợ.")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Hoppla! DorriBex wird bei der Eingabe nicht verwendet. Bitte drücken Sie die Gegensprechanlage, um Hilfe zu erhalten.")]
        public string Detection_P_RespMsg { get; protected set; }

        /// <summary>
        /// Despite the property name, the default texts here announce an approach rather than
        /// processing; for ENGLISH the value is "Approaching" followed by the app's name.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Approaching DorriBex")]
        [LocalisableDefault(LocaleEnum.mXICO, "Acercándose a DorriBex")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Approche DorriBex")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "走近ZipBy")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "走近ZipBy")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "走近ZipBy")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Tiếp cận DorriBex")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Annäherung an DorriBex")]
        public string ProcessingNotificationMessage { get; protected set; }

        /// <summary>
        /// Duplicate of the Door_CreditCardInvalidNotificationMessage texts, kept under a separate
        /// property with its own defaults.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "Invalid Credit Card, door not opened")]
        [LocalisableDefault(LocaleEnum.mXICO, "Tarjeta de crédito no válida, puerta no abierta")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Carte de crédit invalide, porte non ouverte")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "无效的信用卡，门未打开")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "無效的信用卡，門未打開")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "无效的信用卡，门未打开")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Thẻ tín dụng không hợp lệ, cửa không mở")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Ungültige Kreditkarte, Tür nicht geöffnet")]
        public string CreditCardInvalidNotificationMessage { get; protected set; }

        /// <summary>
        /// The longest defaults here: a notice that location data is collected for automatic
        /// hardware scanning at the car park, that scanning also runs while the app is closed, and
        /// a request to always allow it. The Android_ prefix marks it for that platform, and all
        /// eight locales carry the full sentence.
        /// </summary>
        [LocalisableDefault(LocaleEnum.ENGLISH, "This app collects location data to enable Automatic scanning of hardware when at the Car Park but runs even when the app is closed or not in use. Allow always for App to operate automatically")]
        [LocalisableDefault(LocaleEnum.mXICO, "Esta aplicación recopila datos de ubicación para permitir el escaneo automático del hardware cuando está en el estacionamiento, pero se ejecuta incluso cuando la aplicación está cerrada o no está en uso. Permitir siempre que la aplicación funcione automáticamente")]
        [LocalisableDefault(LocaleEnum.FRENCH, "Cette application collecte des données de localisation pour activer la numérisation automatique du matériel sur le parking, mais fonctionne même lorsque l’application est fermée ou n’est pas utilisée. Autoriser toujours l’application à fonctionner automatiquement")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED1, "此应用程序收集位置数据以在停车场启用硬件自动扫描，但即使应用程序关闭或未使用也会运行。始终允许应用程序自动运行")]
        [LocalisableDefault(LocaleEnum.CHINESE_TRADITIONAL, "此應用程式收集位置數據以在停車場啟用硬體自動掃描，但即使應用程式關閉或未使用也會運行。始終允許應用程式自動運行")]
        [LocalisableDefault(LocaleEnum.CHINESE_SIMPLIFIED, "此应用程序收集位置数据以在停车场启用硬件自动扫描，但即使应用程序关闭或未使用也会运行。始终允许应用程序自动运行")]
        [LocalisableDefault(LocaleEnum.VIETNAMESE, "Ứng dụng này thu thập dữ liệu vị trí để cho phép Tự động quét phần cứng khi ở Bãi đỗ xe nhưng chạy ngay cả khi ứng dụng đã đóng hoặc không sử dụng. Luôn cho phép Ứng dụng hoạt động tự động")]
        [LocalisableDefault(LocaleEnum.GERMAN, "Diese App sammelt Standortdaten, um das automatische Scannen der Hardware zu ermöglichen, wenn sie sich auf dem Parkplatz befindet, läuft aber auch dann, wenn die App geschlossen ist oder nicht verwendet wird. Erlauben Sie immer, dass die App automatisch funktioniert")]
        public string Android_LocationPermissionAlwaysRequiredMessage { get; protected set; }

    }

}

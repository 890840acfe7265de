/*
 * Declares sixteen string properties on the partial LocalisationRepositoryBase and gives each one
 * a default text for eight locales through LocalisableDefault attributes. Attribute arguments must
 * be compile-time constants, so these defaults change only when this file is edited and rebuilt.
 * Each property has a protected setter, so only this class or a derived type can assign the value
 * that callers read. Every property lists the same eight locales in the same order, and none of
 * the strings contains a format placeholder. The alias binds LocaleEnum to the Spellings
 * enumeration, so a type with the same name in another imported namespace is not picked up.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

public partial class LocalisationRepositoryBase
{
    /// <summary>
    /// The title text is only "Location Permission" in every locale. Nothing in the text says
    /// Android or "always", despite the property name. Every cn_YUE string in this file is
    /// identical to its cn_SIM string, so changing the simplified Chinese wording means editing
    /// both lines.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Location Permission")]
    [LocalisableDefault(LocaleEnum.es_ES, "Permiso de ubicación")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Autorisation d’emplacement")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "位置权限")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "位置許可權")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "位置权限")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Quyền truy cập thông tin vị trí")]
    [LocalisableDefault(LocaleEnum.de_DE, "Standort-Berechtigung")]
    public string Android_LocationPermissionAlwaysRequiredTitle { get; protected set; }

    /// <summary>
    /// The English and French texts write "ON" in capitals inside the sentence. The other locales
    /// use their own casing, for example "BẬT" in Vietnamese and "ein" in German.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Please turn the Location services ON")]
    [LocalisableDefault(LocaleEnum.es_ES, "Por favor, encienda los servicios de ubicación")]
    [LocalisableDefault(LocaleEnum.fr_FR, "S’il vous plaît tourner les services de localisation ON")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "请打开定位服务")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "請打開定位服務")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "请打开定位服务")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Vui lòng BẬT Dịch vụ định vị")]
    [LocalisableDefault(LocaleEnum.de_DE, "Bitte schalten Sie die Ortungsdienste ein")]
    public string Location_OffNotificationMessage { get; protected set; }

    /// <summary>
    /// Casing is not the same across locales. English, Vietnamese and German are upper case
    /// ("SETTING", "EINSTELLUNG"), while Spanish and French are lower case ("ajuste", "réglage").
    /// Nothing in this declaration evens this out.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "SETTING")]
    [LocalisableDefault(LocaleEnum.es_ES, "ajuste")]
    [LocalisableDefault(LocaleEnum.fr_FR, "réglage")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "设置")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "設置")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "设置")]
    [LocalisableDefault(LocaleEnum.vn_VN, "KHUNG CẢNH")]
    [LocalisableDefault(LocaleEnum.de_DE, "EINSTELLUNG")]
    public string Settings_Button { get; protected set; }

    /// <summary>
    /// The same case difference appears here: "CANCEL" and "ABBRECHEN" against "Cancelar" and
    /// "Annuler". All three Chinese variants share the single text "取消".
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "CANCEL")]
    [LocalisableDefault(LocaleEnum.es_ES, "Cancelar")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Annuler")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "取消")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "取消")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "取消")]
    [LocalisableDefault(LocaleEnum.vn_VN, "HỦY")]
    [LocalisableDefault(LocaleEnum.de_DE, "ABBRECHEN")]
    public string Cancel_Button { get; protected set; }

    /// <summary>
    /// The product name DorriBex is written literally in every locale rather than inserted at run
    /// time. A rename has to touch all eight strings here.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "DorriBex needs your permission to ALWAYS check your location (We DO NOT track your location), it is only required to grant you access. DorriBex will not work without it. Please select settings below to enable this now.")]
    [LocalisableDefault(LocaleEnum.es_ES, "DorriBex necesita su permiso para comprobar SIEMPRE su ubicación (NO rastreamos su ubicación), sólo es necesario concederle acceso. DorriBex no funcionará sin él. Seleccione la configuración a continuación para habilitar esto ahora.")]
    [LocalisableDefault(LocaleEnum.fr_FR, "DorriBex a besoin de votre permission pour toujours vérifier votre position (Nous ne suivons pas votre position), il est seulement nécessaire de vous accorder l’accès. DorriBex ne fonctionnera pas sans elle. Veuillez sélectionner les paramètres ci-dessous pour activer ce système dès maintenant.")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "DorriBex 需要您的许可才能始终检查您的位置（我们不会跟踪您的位置），只需要授予您访问权限。没有它，DorriBex 将无法工作。请选择下面的设置以立即启用此功能。")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "DorriBex 需要您的許可才能始終檢查您的位置（我們不會跟蹤您的位置），只需要授予您訪問許可權。沒有它，DorriBex 將無法工作。請選擇下面的設置以立即啟用此功能。")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "DorriBex 需要您的许可才能始终检查您的位置（我们不会跟踪您的位置），只需要授予您访问权限。没有它，DorriBex 将无法工作。请选择下面的设置以立即启用此功能。")]
    [LocalisableDefault(LocaleEnum.vn_VN, "DorriBex cần sự cho phép của bạn để LUÔN LUÔN kiểm tra vị trí của bạn (Chúng tôi KHÔNG theo dõi vị trí của bạn), chỉ cần cấp cho bạn quyền truy cập. DorriBex sẽ không hoạt động nếu không có nó. Vui lòng chọn cài đặt bên dưới để bật tính năng này ngay bây giờ.")]
    [LocalisableDefault(LocaleEnum.de_DE, "DorriBex benötigt Ihre Erlaubnis, um IMMER Ihren Standort zu überprüfen (wir verfolgen Ihren Standort NICHT), es ist nur erforderlich, um Ihnen Zugriff zu gewähren. DorriBex wird ohne sie nicht funktionieren. Bitte wählen Sie unten die Einstellungen aus, um dies jetzt zu aktivieren.")]
    public string Location_Permission_AlwaysRequiredMessage { get; protected set; }

    /// <summary>
    /// This is one sentence pair telling the user to go to the settings app to grant camera access
    /// for QR capture. It has no placeholder, so the app name and the QR purpose are fixed in every
    /// locale.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Camera permission is required to capture QR code. Please go to the settings app to grant the permission.")]
    [LocalisableDefault(LocaleEnum.es_ES, "Se requiere permiso de cámara para capturar código QR. Por favor, vaya a la aplicación de configuración para conceder el permiso.")]
    [LocalisableDefault(LocaleEnum.fr_FR, "L’autorisation de la caméra est requise pour capturer le code QR. Veuillez vous rendre à l’application paramètres pour accorder la permission.")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "需要相机权限才能捕获二维码。请转到设置应用程序以授予权限。")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "需要相機許可權才能捕獲二維碼。請轉到設置應用程式以授予許可權。")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "需要相机权限才能捕获二维码。请转到设置应用程序以授予权限。")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Cần có sự cho phép của máy ảnh để chụp mã QR. Vui lòng chuyển đến ứng dụng cài đặt để cấp quyền.")]
    [LocalisableDefault(LocaleEnum.de_DE, "Für die Erfassung des QR-Codes ist eine Kameraberechtigung erforderlich. Bitte gehen Sie zur Einstellungs-App, um die Berechtigung zu erteilen.")]
    public string Camera_Permission_RequiredMessage { get; protected set; }

    /// <summary>
    /// This is a generic title with no subject in it. It names neither camera nor location, so the
    /// same text can sit above either of the permission messages in this file.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Permission required")]
    [LocalisableDefault(LocaleEnum.es_ES, "Permiso requerido")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Autorisation requise")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "需要权限")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "需要許可權")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "需要权限")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Cần có sự cho phép")]
    [LocalisableDefault(LocaleEnum.de_DE, "Genehmigung erforderlich")]
    public string Permission_RequiredTitle { get; protected set; }


    /// <summary>
    /// Together with AppBlacklist_AlertMessage, this forms a title and body pair about an outdated
    /// app version. Neither text includes a version number, so nothing is filled in at run time.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Obsolete version")]
    [LocalisableDefault(LocaleEnum.es_ES, "Versión obsoleta")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Version obsolète")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "过时版本")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "過時版本")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "过时版本")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Phiên bản lỗi thời")]
    [LocalisableDefault(LocaleEnum.de_DE, "Veraltete Version")]
    public string AppBlacklist_AlertTitle { get; protected set; }

    /// <summary>
    /// The body asks for an update to "the latest version" in every locale. It contains no link or
    /// store name, so any way of updating has to come from outside this text.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Please update the app to the latest version.")]
    [LocalisableDefault(LocaleEnum.es_ES, "Actualice la aplicación a la versión más reciente.")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Veuillez mettre à jour l’application à la dernière version.")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "请将应用程序更新到最新版本。")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "請將應用程式更新到最新版本。")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "请将应用程序更新到最新版本。")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Vui lòng cập nhật ứng dụng lên phiên bản mới nhất.")]
    [LocalisableDefault(LocaleEnum.de_DE, "Bitte aktualisieren Sie die App auf die neueste Version.")]
    public string AppBlacklist_AlertMessage { get; protected set; }

    /// <summary>
    /// The text talks about telling walking from driving and never mentions steps or motion
    /// sensors, whatever the property name suggests. It has no question mark or call to action,
    /// unlike the location and camera messages.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "We need to determine whether you're walking or driving")]
    [LocalisableDefault(LocaleEnum.es_ES, "Tenemos que determinar si estás caminando o conduciendo")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Nous devons déterminer si vous marchez ou conduisez")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "我们需要确定您是在走路还是开车")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "我們需要確定您是在走路還是開車")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "我们需要确定您是在走路还是开车")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Chúng tôi cần xác định xem bạn đang đi bộ hay lái xe")]
    [LocalisableDefault(LocaleEnum.de_DE, "Wir müssen feststellen, ob Sie zu Fuß oder mit dem Auto unterwegs sind")]
    public string Step_Permission_RequiredMessage { get; protected set; }

    /// <summary>
    /// The texts are short verb labels. Spanish and French are lower case ("prender", "allumer"),
    /// while English and German start with a capital, and the Chinese variants use the single
    /// character "开" or "開".
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Turn On")]
    [LocalisableDefault(LocaleEnum.es_ES, "prender")]
    [LocalisableDefault(LocaleEnum.fr_FR, "allumer")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "开")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "開")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "开")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Bật")]
    [LocalisableDefault(LocaleEnum.de_DE, "Einschalten")]
    public string Turn_On { get; protected set; }

    /// <summary>
    /// This heading is general, with no subject. Each of the four short nouns that follow names one
    /// area (location, nearby devices, Bluetooth, payment) as a bare word with no sentence around
    /// it.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Oops! Check your settings")]
    [LocalisableDefault(LocaleEnum.es_ES, "¡Vaya! Compruebe la configuración")]
    [LocalisableDefault(LocaleEnum.fr_FR, "oups! Vérifiez vos paramètres")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "哎呀！检查您的设置")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "哎呀！檢查您的設置")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "哎呀！检查您的设置")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Rất tiếc! Kiểm tra cài đặt của bạn")]
    [LocalisableDefault(LocaleEnum.de_DE, "Hoppla! Überprüfen Sie Ihre Einstellungen")]
    public string Error_Setting_Heading { get; protected set; }


    /// <summary>
    /// This is a single noun in every locale. The three Chinese variants all use "位置", so the
    /// traditional and simplified forms match here.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Location")]
    [LocalisableDefault(LocaleEnum.es_ES, "ubicación")]
    [LocalisableDefault(LocaleEnum.fr_FR, "emplacement")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "位置")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "位置")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "位置")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Vị trí")]
    [LocalisableDefault(LocaleEnum.de_DE, "Ort")]
    public string Error_Location { get; protected set; }

    /// <summary>
    /// The simplified and traditional Chinese texts differ only in the character for device ("设备"
    /// against "設備"). The cn_YUE text again follows cn_SIM.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Nearby Devices")]
    [LocalisableDefault(LocaleEnum.es_ES, "Dispositivos cercanos")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Appareils à proximité")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "附近的设备")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "附近的設備")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "附近的设备")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Thiết bị lân cận")]
    [LocalisableDefault(LocaleEnum.de_DE, "Geräte in der Nähe")]
    public string Error_NearbyDevices { get; protected set; }

    /// <summary>
    /// Four locales keep the Latin word: English, French, Vietnamese and German write "Bluetooth".
    /// Spanish writes it in lower case, and the Chinese variants use "蓝牙" or "藍牙".
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.es_ES, "bluetooth")]
    [LocalisableDefault(LocaleEnum.fr_FR, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "蓝牙")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "藍牙")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "蓝牙")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Bluetooth")]
    [LocalisableDefault(LocaleEnum.de_DE, "Bluetooth")]
    public string Error_Bluetooth { get; protected set; }

    /// <summary>
    /// This is a single noun with no amount or currency. Spanish and French are lower case ("pago",
    /// "paiement"), matching the other short Error_ texts in those locales.
    /// </summary>
    [LocalisableDefault(LocaleEnum.en_Default, "Payment")]
    [LocalisableDefault(LocaleEnum.es_ES, "pago")]
    [LocalisableDefault(LocaleEnum.fr_FR, "paiement")]
    [LocalisableDefault(LocaleEnum.cn_SIM, "付款")]
    [LocalisableDefault(LocaleEnum.cn_TRAD, "付款")]
    [LocalisableDefault(LocaleEnum.cn_YUE, "付款")]
    [LocalisableDefault(LocaleEnum.vn_VN, "Thanh toán")]
    [LocalisableDefault(LocaleEnum.de_DE, "Zahlung")]
    public string Error_Payment { get; protected set; }
}

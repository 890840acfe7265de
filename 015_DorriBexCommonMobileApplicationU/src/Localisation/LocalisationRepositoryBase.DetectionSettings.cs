/*
 * Declares user-interface strings on the partial LocalisationRepositoryBase class. They cover
 * permit waits and headings, the on-street start button, gate and door detection settings with
 * their state labels, and parking confirmation messages. Each string is a public auto-property
 * carrying LocalisableDefault attributes, and each attribute pairs a LocaleEnum value with default
 * text. Every property here lists the same eight locales: en_AU, es_ES, fr_FR, zh_CN, zh_HK,
 * zh_TW, vi_VN and de_DE. Attributes never assign a value, so each property stays null until some
 * code sets it. The alias below pins LocaleEnum to the Spellings enumeration, so every attribute
 * argument resolves to that type.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
        #region Properties
        /// <summary>
        /// Each locale gets exactly one attribute on this property. The order of the attributes
        /// varies between properties: here the Chinese entries come before vi_VN, while further
        /// down they follow de_DE. C# reflection does not promise attribute order either, so the
        /// LocaleEnum argument, not the position, is what tells entries apart. A new locale needs
        /// one more attribute on every property to keep the eight-locale pattern.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.es_ES, "Espera...")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.zh_CN, "请稍候。。。")]   // Simplified Chinese
        [LocalisableDefault(LocaleEnum.zh_HK, "請稍候。。。")]   // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "请稍候。。。")]   // Taiwan Chinese
        [LocalisableDefault(LocaleEnum.vi_VN, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.de_DE, "Bitte warten...")]
        public string Permit_Renew_Cancel_PleaseWait { get; set; }

        /// <summary>
        /// The texts match Permit_Renew_Cancel_PleaseWait for all eight locales. Because this is a
        /// separate property, the payment retry wait can be reworded without changing the
        /// renew/cancel wait.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Please Wait...")]
        [LocalisableDefault(LocaleEnum.es_ES, "Espera...")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Veuillez patienter...")]
        [LocalisableDefault(LocaleEnum.zh_CN, "请稍候。。。")]   // Simplified Chinese
        [LocalisableDefault(LocaleEnum.zh_HK, "請稍候。。。")]   // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "请稍候。。。")]   // Taiwan Chinese
        [LocalisableDefault(LocaleEnum.vi_VN, "Hãy chờ...")]
        [LocalisableDefault(LocaleEnum.de_DE, "Bitte warten...")]
        public string Permit_Payment_Retry_PleaseWait { get; set; }

        /// <summary>
        /// Like every property in this block, this is an auto-property whose getter and setter do
        /// no checking, so assigning null or an empty string is accepted as is.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Payment Retry")]
        [LocalisableDefault(LocaleEnum.es_ES, "Reintento de pago")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Nouvelle tentative de paiement")]
        [LocalisableDefault(LocaleEnum.zh_CN, "付款重试")]        // Simplified Chinese
        [LocalisableDefault(LocaleEnum.zh_HK, "付款重試")]        // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "付款重试")]        // Taiwan Chinese
        [LocalisableDefault(LocaleEnum.vi_VN, "Thử lại thanh toán")]
        [LocalisableDefault(LocaleEnum.de_DE, "Zahlungswiederholung")]
        public string Permit_Payment_Retry_Message_Heading { get; set; }

        /// <summary>
        /// Each Chinese variant sits on its own line. Here zh_HK uses traditional characters, while
        /// the zh_TW text is the same as the zh_CN text, so editing one of them does not update the
        /// others.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Permit Details")]
        [LocalisableDefault(LocaleEnum.es_ES, "Detalles del permiso")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Détails du permis")]
        [LocalisableDefault(LocaleEnum.zh_CN, "许可证详情")]         // Simplified Chinese
        [LocalisableDefault(LocaleEnum.zh_HK, "許可證詳情")]        // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "许可证详情")]        // Taiwan Chinese
        [LocalisableDefault(LocaleEnum.vi_VN, "Chi tiết giấy phép")]
        [LocalisableDefault(LocaleEnum.de_DE, "Details zur Genehmigung")]
        public string Permit_Detail_Heading { get; set; }

        // B-864 - START MOBILE PARKING METER
        [LocalisableDefault(LocaleEnum.en_AU, "START MOBILE PARKING METER")]
        [LocalisableDefault(LocaleEnum.es_ES, "INICIAR PARQUÍMETRO MÓVIL")]
        [LocalisableDefault(LocaleEnum.fr_FR, "DÉMARRER L’HORODATEUR MOBILE")]
        [LocalisableDefault(LocaleEnum.vi_VN, "BẮT ĐẦU ĐỒNG HỒ ĐỖ XE DI ĐỘNG")]
        [LocalisableDefault(LocaleEnum.de_DE, "MOBILE PARKUHR STARTEN")]
        [LocalisableDefault(LocaleEnum.zh_CN, "启动移动停车计时器")]
        [LocalisableDefault(LocaleEnum.zh_HK, "啟動移動停車計時器")]
        [LocalisableDefault(LocaleEnum.zh_TW, "启动移动停车计时器")]
        public string OnStreet_Start_Button { get; set; }

        // V4-469 - Mobile - Car park session detection feature
        [LocalisableDefault(LocaleEnum.en_AU, "Automatic Open Gates/Doors")]
        [LocalisableDefault(LocaleEnum.es_ES, "Apertura automática de puertas/puertas")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Portails/portes à ouverture automatique")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tự động mở cổng/cửa ra vào")]
        [LocalisableDefault(LocaleEnum.de_DE, "Automatisch zu öffnende Tore/Türen")]
        [LocalisableDefault(LocaleEnum.zh_CN, "自动打开门/门")]
        [LocalisableDefault(LocaleEnum.zh_HK, "自動打開門/門")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "自动打开门/门")] // Taiwan Chinese
        public string User_DetailsEdit_Detection_Default { get; set; }

        /// <summary>
        /// This title belongs to the detection group that runs from
        /// User_DetailsEdit_Detection_Default down to Mobile_Enumeration_DetectionState_SystemAuto.
        /// The marker comment after SystemAuto closes that group, so new detection strings belong
        /// inside that range.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Gate/Door Detection Setting")]
        [LocalisableDefault(LocaleEnum.es_ES, "Configuración de detección de puerta/portón")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Réglage de détection de portail/porte")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Cài đặt phát hiện cổng / cửa")]
        [LocalisableDefault(LocaleEnum.de_DE, "Einstellung der Tor-/Türerkennung")]
        [LocalisableDefault(LocaleEnum.zh_CN, "门/门检测设置")]
        [LocalisableDefault(LocaleEnum.zh_HK, "門/門檢測設置")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "门/门检测设置")] // Taiwan Chinese
        public string User_DetailsEdit_Detection { get; set; }

        /// <summary>
        /// This heading and the Cancel text after it share the User_DetailsEdit_Detection_Choose
        /// prefix, marking them as the two texts for the same choice of detection option.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Open Gates and Doors")]
        [LocalisableDefault(LocaleEnum.es_ES, "Puertas y puertas abiertas")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Portes et portails ouverts")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Mở cổng và cửa ra vào")]
        [LocalisableDefault(LocaleEnum.de_DE, "Offene Tore und Türen")]
        [LocalisableDefault(LocaleEnum.zh_CN, "打开大门和门")]
        [LocalisableDefault(LocaleEnum.zh_HK, "打開大門和門")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "打开大门和门")] // Taiwan Chinese
        public string User_DetailsEdit_Detection_Choose_Heading { get; set; }

        /// <summary>
        /// All three Chinese locales carry the same text here, because these two characters are
        /// written the same way in simplified and traditional script.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Cancel")]
        [LocalisableDefault(LocaleEnum.es_ES, "Cancelar")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Annuler")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Hủy")]
        [LocalisableDefault(LocaleEnum.de_DE, "Abbrechen")]
        [LocalisableDefault(LocaleEnum.zh_CN, "取消")]
        [LocalisableDefault(LocaleEnum.zh_HK, "取消")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "取消")] // Taiwan Chinese
        public string User_DetailsEdit_Detection_Choose_Cancel { get; set; }

        /// <summary>
        /// This starts seven state labels whose names share the Mobile_Enumeration_DetectionState_
        /// prefix and differ only in suffix: Unknown, UserOff, UserManual, UserAuto, SystemOff,
        /// SystemManual, SystemAuto. Renaming any one of them breaks the shared pattern of the
        /// group.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Uknown")]
        [LocalisableDefault(LocaleEnum.es_ES, "Desconocido")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Inconnu")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Không biết")]
        [LocalisableDefault(LocaleEnum.de_DE, "Unbekannt")]
        [LocalisableDefault(LocaleEnum.zh_CN, "未知")]
        [LocalisableDefault(LocaleEnum.zh_HK, "未知")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "未知")] // Taiwan Chinese
        public string Mobile_Enumeration_DetectionState_Unknown { get; set; }

        /// <summary>
        /// The suffix says UserOff, but the text shown in every locale is "On Street Only" and its
        /// translations. The label therefore describes what remains available rather than using the
        /// word off.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "On Street Only")]
        [LocalisableDefault(LocaleEnum.es_ES, "Solo en la calle")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Dans la rue seulement")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Chỉ trên đường phố")]
        [LocalisableDefault(LocaleEnum.de_DE, "Nur auf der Straße")]
        [LocalisableDefault(LocaleEnum.zh_CN, "仅限街边")]
        [LocalisableDefault(LocaleEnum.zh_HK, "僅限街邊")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "仅限街边")] // Taiwan Chinese
        public string Mobile_Enumeration_DetectionState_UserOff { get; set; }

        /// <summary>
        /// UserOff, UserManual and UserAuto are followed by SystemOff, SystemManual and SystemAuto
        /// in the same order. Every System text adds a word for system in each locale (for example
        /// "System Manual", "Systemhandbuch", "系统手册"), which keeps user and system labels apart
        /// when shown side by side.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Manual")]
        [LocalisableDefault(LocaleEnum.es_ES, "Manual")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Manuelle")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Cẩm nang")]
        [LocalisableDefault(LocaleEnum.de_DE, "Manuell")]
        [LocalisableDefault(LocaleEnum.zh_CN, "手动")]
        [LocalisableDefault(LocaleEnum.zh_HK, "手動")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "手动")] // Taiwan Chinese
        public string Mobile_Enumeration_DetectionState_UserManual { get; set; }

        /// <summary>
        /// The en_AU text "Automatic" is the same word that opens the
        /// User_DetailsEdit_Detection_Default text "Automatic Open Gates/Doors".
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Automatic")]
        [LocalisableDefault(LocaleEnum.es_ES, "Automático")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Automatique")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tự động")]
        [LocalisableDefault(LocaleEnum.de_DE, "Automatisch")]
        [LocalisableDefault(LocaleEnum.zh_CN, "自动")]
        [LocalisableDefault(LocaleEnum.zh_HK, "自動")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "自动")] // Taiwan Chinese
        public string Mobile_Enumeration_DetectionState_UserAuto { get; set; }

        /// <summary>
        /// This is the first of the three system-level states. Its Chinese texts differ between
        /// zh_HK (traditional) and the matching zh_CN and zh_TW (simplified) entries.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "System Off")]
        [LocalisableDefault(LocaleEnum.es_ES, "Sistema apagado")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Système désactivé")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tắt hệ thống")]
        [LocalisableDefault(LocaleEnum.de_DE, "System aus")]
        [LocalisableDefault(LocaleEnum.zh_CN, "系统关闭")]
        [LocalisableDefault(LocaleEnum.zh_HK, "系統關閉")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "系统关闭")] // Taiwan Chinese
        public string Mobile_Enumeration_DetectionState_SystemOff { get; set; }

        /// <summary>
        /// The en_AU text is the UserManual text with "System" put in front. The es_ES entry
        /// follows suit, giving "Manual del sistema" where UserManual has "Manual".
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "System Manual")]
        [LocalisableDefault(LocaleEnum.es_ES, "Manual del sistema")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Manuel du système")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Hướng dẫn sử dụng hệ thống")]
        [LocalisableDefault(LocaleEnum.de_DE, "Systemhandbuch")]
        [LocalisableDefault(LocaleEnum.zh_CN, "系统手册")]
        [LocalisableDefault(LocaleEnum.zh_HK, "系統手冊")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "系统手册")] // Taiwan Chinese
        public string Mobile_Enumeration_DetectionState_SystemManual { get; set; }

        /// <summary>
        /// This is the last detection state label. The marker comment that follows ends the
        /// detection group, and the confirmation messages after it are unrelated to detection.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "System Automatic")]
        [LocalisableDefault(LocaleEnum.es_ES, "Sistema automático")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Système automatique")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Hệ thống tự động")]
        [LocalisableDefault(LocaleEnum.de_DE, "System Automatik")]
        [LocalisableDefault(LocaleEnum.zh_CN, "系统自动")]
        [LocalisableDefault(LocaleEnum.zh_HK, "系統自動")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "系统自动")] // Taiwan Chinese
        public string Mobile_Enumeration_DetectionState_SystemAuto { get; set; }
        // End of V4-469 - Mobile - Car park session detection feature

        [LocalisableDefault(LocaleEnum.en_AU, "Congratulations, your parking has been confirmed")]
        [LocalisableDefault(LocaleEnum.es_ES, "Enhorabuena, tu parking ha sido confirmado")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Félicitations, votre stationnement a été confirmé")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Xin chúc mừng, bãi đậu xe của bạn đã được xác nhận")]
        [LocalisableDefault(LocaleEnum.de_DE, "Herzlichen Glückwunsch, Ihr Parkplatz wurde bestätigt")]
        [LocalisableDefault(LocaleEnum.zh_CN, "恭喜，您的停车已确认")]
        [LocalisableDefault(LocaleEnum.zh_HK, "恭喜，您的停車已確認")] // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "恭喜，您的停车已确认")] // Taiwan Chinese
        public string Session_Confirm_Success_Message { get; set; }

        /// <summary>
        /// This mirrors Session_Confirm_Success_Message with extension wording added in each
        /// locale. It is the last property inside the Properties region, so new strings go above
        /// the #endregion line to stay within the region.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_AU, "Congratulations, your parking extension has been confirmed")]
        [LocalisableDefault(LocaleEnum.es_ES, "Enhorabuena, tu ampliación de parking ha sido confirmada")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Félicitations, votre extension de stationnement a été confirmée")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Xin chúc mừng, phần mở rộng bãi đậu xe của bạn đã được xác nhận")]
        [LocalisableDefault(LocaleEnum.de_DE, "Herzlichen Glückwunsch, Ihre Parkverlängerung wurde bestätigt")]
        [LocalisableDefault(LocaleEnum.zh_CN, "恭喜，您的停车延期已确认")]    // Simplified Chinese
        [LocalisableDefault(LocaleEnum.zh_HK, "恭喜，您的停車延期已確認")]    // Traditional Chinese
        [LocalisableDefault(LocaleEnum.zh_TW, "恭喜，您的停车延期已确认")]    // Taiwan Chinese
        public string Session_Extension_Confirm_Success_Message { get; set; }
        #endregion Properties
    }
}

/*
 * Declares the user-facing text for manually opening a door or gate and for the Auto Open feature,
 * as string properties of the localisation repository class. Each property carries one
 * LocalisableDefault attribute per locale, pairing a LocaleEnum value with the text for that
 * language, and every property here lists the same eight locales. The properties have no logic and
 * no initialisers, so each stays null until something assigns it through its public setter. The
 * attributes keep the default wording attached to each property as metadata, separate from
 * whatever value is later assigned.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation
{
    public partial class LocalisationRepositoryBase
    {
   
    
        /// <summary>
        /// Tells the user that turning Auto Open on is only complete after the app restarts. The
        /// blank line between the last attribute and the property does not detach anything: C#
        /// still applies every attribute above to this property.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "To finish the setup of Auto Open, you will need to restart the app")]
        [LocalisableDefault(LocaleEnum.es_ES, "Para finalizar la configuración de Auto Open, deberá reiniciar la aplicación")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Pour terminer la configuration de l’ouverture automatique, vous devrez redémarrer l’application")]
        [LocalisableDefault(LocaleEnum.zh_CN, "要完成自动打开的设置，您需要重新启动应用程序")]
        [LocalisableDefault(LocaleEnum.zh_HK, "要完成自動打開的設置，您需要重新啟動應用程式")]
        [LocalisableDefault(LocaleEnum.zh_TW, "要完成自动打开的设置，您需要重新启动应用程序")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Để hoàn tất thiết lập Tự động mở, bạn sẽ cần khởi động lại ứng dụng")]
        [LocalisableDefault(LocaleEnum.de_DE, "Um die Einrichtung von Auto Open abzuschließen, müssen Sie die App neu starten")]
        
        public string AutoDetection_Enable_Restart_Message { get; set; }


        /// <summary>
        /// Label for the manual open button. Each locale gives a short word or phrase so that the
        /// label fits on a button.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Open")]
        [LocalisableDefault(LocaleEnum.es_ES, "Abrir")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Ouvrir")]
        [LocalisableDefault(LocaleEnum.zh_CN, "打开")]
        [LocalisableDefault(LocaleEnum.zh_HK, "打開")]
        [LocalisableDefault(LocaleEnum.zh_TW, "打开")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Mở")]
        [LocalisableDefault(LocaleEnum.de_DE, "Offen")]
        public string ManualOpen_Button_Text { get; set; }

        /// <summary>
        /// Heading for the list the user picks from when more than one thing could be opened. It
        /// pairs with ManualOpen_Choose_Cancel below, which backs out of that choice.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Choose what to open")]
        [LocalisableDefault(LocaleEnum.es_ES, "Elija qué abrir")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Choisissez ce qu’il faut ouvrir")]
        [LocalisableDefault(LocaleEnum.zh_CN, "选择要打开的内容")]
        [LocalisableDefault(LocaleEnum.zh_HK, "選擇要打開的內容")]
        [LocalisableDefault(LocaleEnum.zh_TW, "选择要打开的内容")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Chọn nội dung cần mở")]
        [LocalisableDefault(LocaleEnum.de_DE, "Wählen Sie aus, was geöffnet werden soll")]
        public string ManualOpen_Choose_Heading { get; set; }

        /// <summary>
        /// Cancel label for the choose-what-to-open list. The text is the same as
        /// AutoDetection_Default_IsEnabled_Button_Cancel in all eight locales, but it is kept as a
        /// separate property so either can be reworded without changing the other.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Cancel")]
        [LocalisableDefault(LocaleEnum.es_ES, "Cancelar")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Annuler")]
        [LocalisableDefault(LocaleEnum.zh_CN, "取消")]
        [LocalisableDefault(LocaleEnum.zh_HK, "取消")]
        [LocalisableDefault(LocaleEnum.zh_TW, "取消")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Hủy")]
        [LocalisableDefault(LocaleEnum.de_DE, "Abbrechen")]
        public string ManualOpen_Choose_Cancel { get; set; }

        /// <summary>
        /// Heading shown after a successful open. For zh_CN, zh_HK, zh_TW and vi_VN the text is
        /// identical to ManualOpen_Button_Text, so in those locales the button and the success
        /// heading read the same.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Opened")]
        [LocalisableDefault(LocaleEnum.es_ES, "Abierto")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Ouvert")]
        [LocalisableDefault(LocaleEnum.zh_CN, "打开")]
        [LocalisableDefault(LocaleEnum.zh_HK, "打開")]
        [LocalisableDefault(LocaleEnum.zh_TW, "打开")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Mở")]
        [LocalisableDefault(LocaleEnum.de_DE, "Geöffnet")]
        public string ManualOpen_Success_Heading { get; set; }

        /// <summary>
        /// Heading shown when an open attempt does not succeed. It is the failure counterpart of
        /// ManualOpen_Success_Heading just above.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Open Failed")]
        [LocalisableDefault(LocaleEnum.es_ES, "Error al abrir")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Échec de l’ouverture")]
        [LocalisableDefault(LocaleEnum.zh_CN, "打开失败")]
        [LocalisableDefault(LocaleEnum.zh_HK, "打開失敗")]
        [LocalisableDefault(LocaleEnum.zh_TW, "打开失败")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Mở không thành công")]
        [LocalisableDefault(LocaleEnum.de_DE, "Öffnen fehlgeschlagen")]
        public string ManualOpen_Fail_Heading { get; set; }

        /// <summary>
        /// Title used when no door or gate is found for a manual open. Here the locales are written
        /// in a different order from most properties. The order does not matter, because each
        /// attribute is identified by its LocaleEnum value and .NET does not guarantee the order in
        /// which attributes come back from reflection.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Oops")]
        [LocalisableDefault(LocaleEnum.es_ES, "Vaya,")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Oups")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Rất tiếc")]
        [LocalisableDefault(LocaleEnum.de_DE, "Hoppla")]
        [LocalisableDefault(LocaleEnum.zh_CN, "哎呀")]
        [LocalisableDefault(LocaleEnum.zh_TW, "哎呀")]
        [LocalisableDefault(LocaleEnum.zh_HK, "哎呀")]
        public string ManualOpen_NoDevice_Title { get; set; }

        /// <summary>
        /// Message that goes with ManualOpen_NoDevice_Title, explaining that the user is not in
        /// range of a door or gate. It uses the same reordered locale list as the title.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Not in range of a door or gate")]
        [LocalisableDefault(LocaleEnum.es_ES, "No dentro del alcance de una puerta o portón")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Pas à portée d’une porte ou d’un portail")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Không nằm trong phạm vi của cửa hoặc cổng")]
        [LocalisableDefault(LocaleEnum.de_DE, "Nicht in Reichweite einer Tür oder eines Tores")]
        [LocalisableDefault(LocaleEnum.zh_CN, "不在门或门的范围内")]
        [LocalisableDefault(LocaleEnum.zh_TW, "不在门或门的范围内")]
        [LocalisableDefault(LocaleEnum.zh_HK, "不在門或門的範圍內")]
        public string ManualOpen_NoDevice_Message { get; set; }

        #region AutoDetection
        /// <summary>
        /// Title of the notice shown when Auto Open starts enabled. Its text matches
        /// AutoDetection_Default_IsDisabled_Title in every locale. The two are kept apart so that
        /// the enabled and disabled notices can be titled differently later.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Auto Open")]
        [LocalisableDefault(LocaleEnum.es_ES, "Apertura automática")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Ouverture automatique")]
        [LocalisableDefault(LocaleEnum.zh_CN, "自动打开")]
        [LocalisableDefault(LocaleEnum.zh_HK, "自動打開")]
        [LocalisableDefault(LocaleEnum.zh_TW, "自动打开")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tự động mở")]
        [LocalisableDefault(LocaleEnum.de_DE, "Automatisches Öffnen")]
        public string AutoDetection_Default_IsEnabled_Title { get; set; }
        /// <summary>
        /// Android body of the enabled-by-default notice. Each string holds a \n escape, which puts
        /// a real line break between the sentence about the default state and the sentence about
        /// the location and fitness permissions. The de_DE text escapes its inner quotation marks
        /// as \" so that the string literal stays valid.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Auto Open is turned on by default, some gates/doors will automatically open when you are near.\nAuto Open requires Location permission to be set to always, and fitness/pedometer permission to be granted")]
        [LocalisableDefault(LocaleEnum.es_ES, "La apertura automática está activada de forma predeterminada, algunas puertas se abrirán automáticamente cuando esté cerca.\nLa apertura automática requiere que el permiso de ubicación se establezca en siempre y que se otorgue el permiso de aptitud / podómetro")]
        [LocalisableDefault(LocaleEnum.fr_FR, "L’ouverture automatique est activée par défaut, certaines portes s’ouvrent automatiquement lorsque vous êtes à proximité.\nL’ouverture automatique nécessite que l’autorisation de localisation soit définie sur toujours et que l’autorisation fitness/podomètre soit accordée")]
        [LocalisableDefault(LocaleEnum.zh_CN, "默认情况下，自动打开处于打开状态，当您靠近时，某些门/门会自动打开。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.zh_HK, "默認情況下，自動打開處於打開狀態，當您靠近時，某些門/門會自動打開。\n自動打開需要將位置許可權設置為始終，並授予健身/計步器許可權")]
        [LocalisableDefault(LocaleEnum.zh_TW, "默认情况下，自动打开处于打开状态，当您靠近时，某些门/门会自动打开。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tự động mở được bật theo mặc định, một số cổng/cửa sẽ tự động mở khi bạn ở gần.\nTự động mở yêu cầu quyền Vị trí phải được đặt thành luôn luôn và quyền thể dục / máy đếm bước chân được cấp")]
        [LocalisableDefault(LocaleEnum.de_DE, "Automatisches Öffnen ist standardmäßig aktiviert, einige Tore/Türen öffnen sich automatisch, wenn Sie sich in der Nähe befinden.\nFür das automatische Öffnen muss die Standortberechtigung auf \"immer\" festgelegt sein, und die Berechtigung \"Fitness/Schrittzähler\" muss erteilt werden")]
        public string AutoDetection_Default_IsEnabled_Message_Android { get; set; }
        /// <summary>
        /// iOS body of the enabled-by-default notice. In all eight locales it is currently
        /// word-for-word the same as the Android message above, including the \n break. Keeping
        /// separate Android and iOS properties lets one platform's wording change without touching
        /// the other.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Auto Open is turned on by default, some gates/doors will automatically open when you are near.\nAuto Open requires Location permission to be set to always, and fitness/pedometer permission to be granted")]
        [LocalisableDefault(LocaleEnum.es_ES, "La apertura automática está activada de forma predeterminada, algunas puertas se abrirán automáticamente cuando esté cerca.\nLa apertura automática requiere que el permiso de ubicación se establezca en siempre y que se otorgue el permiso de aptitud / podómetro")]
        [LocalisableDefault(LocaleEnum.fr_FR, "L’ouverture automatique est activée par défaut, certaines portes s’ouvrent automatiquement lorsque vous êtes à proximité.\nL’ouverture automatique nécessite que l’autorisation de localisation soit définie sur toujours et que l’autorisation fitness/podomètre soit accordée")]
        [LocalisableDefault(LocaleEnum.zh_CN, "默认情况下，自动打开处于打开状态，当您靠近时，某些门/门会自动打开。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.zh_HK, "默認情況下，自動打開處於打開狀態，當您靠近時，某些門/門會自動打開。\n自動打開需要將位置許可權設置為始終，並授予健身/計步器許可權")]
        [LocalisableDefault(LocaleEnum.zh_TW, "默认情况下，自动打开处于打开状态，当您靠近时，某些门/门会自动打开。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tự động mở được bật theo mặc định, một số cổng/cửa sẽ tự động mở khi bạn ở gần.\nTự động mở yêu cầu quyền Vị trí phải được đặt thành luôn luôn và quyền thể dục / máy đếm bước chân được cấp")]
        [LocalisableDefault(LocaleEnum.de_DE, "Automatisches Öffnen ist standardmäßig aktiviert, einige Tore/Türen öffnen sich automatisch, wenn Sie sich in der Nähe befinden.\nFür das automatische Öffnen muss die Standortberechtigung auf \"immer\" festgelegt sein, und die Berechtigung \"Fitness/Schrittzähler\" muss erteilt werden")]
        public string AutoDetection_Default_IsEnabled_Message_IOS { get; set; }
        /// <summary>
        /// Despite the Ok in its name, this button's text is "Turn Off Auto Open" and its
        /// equivalent in each locale. The confirming button on the enabled-by-default notice is
        /// therefore labelled as switching the feature off, not as a plain acknowledgement.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Turn Off Auto Open")]
        [LocalisableDefault(LocaleEnum.es_ES, "Desactivar la apertura automática")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Désactiver l’ouverture automatique")]
        [LocalisableDefault(LocaleEnum.zh_CN, "关闭自动打开")]
        [LocalisableDefault(LocaleEnum.zh_HK, "關閉自動打開")]
        [LocalisableDefault(LocaleEnum.zh_TW, "关闭自动打开")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tắt tính năng tự động mở")]
        [LocalisableDefault(LocaleEnum.de_DE, "Deaktivieren Sie die automatische Öffnung")]
        public string AutoDetection_Default_IsEnabled_Button_Ok { get; set; }
        /// <summary>
        /// Cancel button for the enabled-by-default notice; it is the alternative to the turn-off
        /// button above.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Cancel")]
        [LocalisableDefault(LocaleEnum.es_ES, "Cancelar")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Annuler")]
        [LocalisableDefault(LocaleEnum.zh_CN, "取消")]
        [LocalisableDefault(LocaleEnum.zh_HK, "取消")]
        [LocalisableDefault(LocaleEnum.zh_TW, "取消")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Hủy")]
        [LocalisableDefault(LocaleEnum.de_DE, "Abbrechen")]
        public string AutoDetection_Default_IsEnabled_Button_Cancel { get; set; }

        /// <summary>
        /// Title of the notice shown when Auto Open starts disabled. Like
        /// ManualOpen_NoDevice_Title, it lists the locales in a different order from its enabled
        /// counterpart, which has no effect because each default is identified by its locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Auto Open")]
        [LocalisableDefault(LocaleEnum.es_ES, "Apertura automática")]
        [LocalisableDefault(LocaleEnum.fr_FR, "Ouverture automatique")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tự động mở")]
        [LocalisableDefault(LocaleEnum.de_DE, "Automatisches Öffnen")]
        [LocalisableDefault(LocaleEnum.zh_CN, "自动打开")]
        [LocalisableDefault(LocaleEnum.zh_TW, "自动打开")]
        [LocalisableDefault(LocaleEnum.zh_HK, "自動打開")]
        public string AutoDetection_Default_IsDisabled_Title { get; set; }
        /// <summary>
        /// Android body of the disabled-by-default notice. Only the part before the \n differs from
        /// the enabled messages: it says gates and doors must be picked by hand. The permission
        /// sentence after the break repeats the enabled text word for word in every locale.
        /// </summary>
        [LocalisableDefault(LocaleEnum.en_GB, "Auto Open is turned off by default, you will need to manually select gates/doors to open them.\nAuto Open requires Location permission to be set to always, and fitness/pedometer permission to be granted")]
        [LocalisableDefault(LocaleEnum.es_ES, "La apertura automática está desactivada de forma predeterminada, deberá seleccionar manualmente las puertas / puertas para abrirlas.\nLa apertura automática requiere que el permiso de ubicación se establezca en siempre y que se otorgue el permiso de aptitud / podómetro")]
        [LocalisableDefault(LocaleEnum.fr_FR, "L’ouverture automatique est désactivée par défaut, vous devrez sélectionner manuellement les portes / portes pour les ouvrir.\nL’ouverture automatique nécessite que l’autorisation de localisation soit définie sur toujours et que l’autorisation fitness/podomètre soit accordée")]
        [LocalisableDefault(LocaleEnum.zh_CN, "默认情况下，自动打开处于关闭状态，您需要手动选择门/门才能打开它们。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.zh_HK, "默認情況下，自動打開處於關閉狀態，您需要手動選擇門/門才能打開它們。\n自動打開需要將位置許可權設置為始終，並授予健身/計步器許可權")]
        [LocalisableDefault(LocaleEnum.zh_TW, "默认情况下，自动打开处于关闭状态，您需要手动选择门/门才能打开它们。\n自动打开需要将位置权限设置为始终，并授予健身/计步器权限")]
        [LocalisableDefault(LocaleEnum.vi_VN, "Tự động mở được tắt theo mặc định, bạn sẽ cần chọn cổng / cửa theo cách thủ công để mở chúng.\nTự động mở yêu cầu quyền Vị trí phải được đặt thành luôn luôn và quyền thể dục / máy đếm bước chân được cấp")]
        [LocalisableDefault(LocaleEnum.de_DE, "Automatisches Öffnen ist standardmäßig deaktiviert, Sie müssen Tore/Türen manuell auswählen, um sie zu öffnen.\nFür das automatische Öffnen muss die Standortberechtigung auf \"immer\" festgelegt sein, und die Berechtigung \"Fitness/Schrittzähler\" muss erteilt werden")]
        public string AutoDetection_Default_IsDisabled_Message_Android { get; set; }
        #endregion
    }
}

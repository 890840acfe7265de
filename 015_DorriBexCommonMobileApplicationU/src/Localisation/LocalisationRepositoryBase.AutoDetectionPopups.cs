/*
 * Declares the localisable strings for the Auto Open popups and the session confirmation headings
 * as auto-properties on the partial LocalisationRepositoryBase class. Each property carries eight
 * LocalisableDefault attributes, one for each of the LocaleEnum values EN, ESCO, FR, ZHCN, ZHHK,
 * ZHSG, VI and DE, pairing a locale with its default text. The attributes are metadata only and do
 * not assign the property, so each getter returns null until code elsewhere sets it. Properties
 * are grouped into regions by popup, so a screen can read a matching title, message and buttons
 * from one place. The alias below binds LocaleEnum to the Spellings enumeration, so the attribute
 * arguments resolve to that type.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

public partial class LocalisationRepositoryBase
{
    #region Autoopen disable popup

    /// <summary>
    /// Title of the popup that confirms turning Auto Open off. Its wording goes with the Turn Off
    /// and Cancel labels declared further down in this region.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Turn Off Auto Open")]
    [LocalisableDefault(LocaleEnum.ESCO, "Desactivar la apertura automática")]
    [LocalisableDefault(LocaleEnum.FR, "Désactiver l’ouverture automatique")]
    [LocalisableDefault(LocaleEnum.ZHCN, "关闭自动打开")]
    [LocalisableDefault(LocaleEnum.ZHHK, "關閉自動打開")]
    [LocalisableDefault(LocaleEnum.ZHSG, "关闭自动打开")]
    [LocalisableDefault(LocaleEnum.VI, "Tắt tính năng tự động mở")]
    [LocalisableDefault(LocaleEnum.DE, "Deaktivieren Sie die automatische Öffnung")]
    public string AutoDetection_Disable_Title
    {
        // The getter and setter are both public, so any caller can read the text or replace it at
        // runtime. Before the first assignment the getter yields null, because an auto-property
        // has no initializer.
        get;
        set;
    }

    /// <summary>
    /// Android body of the disable popup. The \n\n escapes become real line breaks in the string,
    /// which separates the explanation from the closing question by a blank line when the text is
    /// shown as it is.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "If you turn off Auto Open then you will need to manually open the gate/door by pressing a buttons.\n\nDo you want to turn off Auto Open? ")]
    [LocalisableDefault(LocaleEnum.ESCO, "Si desactiva la apertura automática, deberá abrir manualmente la puerta / puerta presionando un botón.\n\n¿Desea desactivar la apertura automática? ")]
    [LocalisableDefault(LocaleEnum.FR, "Si vous désactivez l’ouverture automatique, vous devrez ouvrir manuellement le portail / la porte en appuyant sur un bouton.\n\nVoulez-vous désactiver l’ouverture automatique? ")]
    [LocalisableDefault(LocaleEnum.ZHCN, "如果您关闭自动打开，则需要通过按按钮手动打开门/门。\n\n是否要关闭自动打开？")]
    [LocalisableDefault(LocaleEnum.ZHHK, "如果您關閉自動打開，則需要通過按按鈕手動打開門/門。\n\n是否要關閉自動打開？")]
    [LocalisableDefault(LocaleEnum.ZHSG, "如果您关闭自动打开，则需要通过按按钮手动打开门/门。\n\n是否要关闭自动打开？")]
    [LocalisableDefault(LocaleEnum.VI, "Nếu bạn tắt Tự động mở thì bạn sẽ cần phải mở cổng / cửa theo cách thủ công bằng cách nhấn một nút.\n\nBạn có muốn tắt Tự động mở không? ")]
    [LocalisableDefault(LocaleEnum.DE, "Wenn Sie die automatische Öffnung deaktivieren, müssen Sie das Tor / die Tür manuell öffnen, indem Sie eine Taste drücken.\n\nMöchten Sie das automatische Öffnen deaktivieren?? ")]
    public string AutoDetection_Disable_Message_Android
    {
        get;
        set;
    }

    /// <summary>
    /// iOS body of the disable popup. In every locale its defaults are character-for-character the
    /// same as the Android property above, so a wording change meant for both platforms has to be
    /// made in both attribute lists.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "If you turn off Auto Open then you will need to manually open the gate/door by pressing a buttons.\n\nDo you want to turn off Auto Open? ")]
    [LocalisableDefault(LocaleEnum.ESCO, "Si desactiva la apertura automática, deberá abrir manualmente la puerta / puerta presionando un botón.\n\n¿Desea desactivar la apertura automática? ")]
    [LocalisableDefault(LocaleEnum.FR, "Si vous désactivez l’ouverture automatique, vous devrez ouvrir manuellement le portail / la porte en appuyant sur un bouton.\n\nVoulez-vous désactiver l’ouverture automatique? ")]
    [LocalisableDefault(LocaleEnum.ZHCN, "如果您关闭自动打开，则需要通过按按钮手动打开门/门。\n\n是否要关闭自动打开？")]
    [LocalisableDefault(LocaleEnum.ZHHK, "如果您關閉自動打開，則需要通過按按鈕手動打開門/門。\n\n是否要關閉自動打開？")]
    [LocalisableDefault(LocaleEnum.ZHSG, "如果您关闭自动打开，则需要通过按按钮手动打开门/门。\n\n是否要关闭自动打开？")]
    [LocalisableDefault(LocaleEnum.VI, "Nếu bạn tắt Tự động mở thì bạn sẽ cần phải mở cổng / cửa theo cách thủ công bằng cách nhấn một nút.\n\nBạn có muốn tắt Tự động mở không? ")]
    [LocalisableDefault(LocaleEnum.DE, "Wenn Sie die automatische Öffnung deaktivieren, müssen Sie das Tor / die Tür manuell öffnen, indem Sie eine Taste drücken.\n\nMöchten Sie das automatische Öffnen deaktivieren?? ")]
    public string AutoDetection_Disable_Message_IOS
    {
        get;
        set;
    }

    /// <summary>
    /// Confirm label for the disable popup, for example EN "Turn Off" and DE "Ausschalten". It is a
    /// separate property from AutoDetection_Enable_OkButton, so each popup's confirm action can be
    /// worded on its own.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Turn Off")]
    [LocalisableDefault(LocaleEnum.ESCO, "Apaga")]
    [LocalisableDefault(LocaleEnum.FR, "Désactiver")]
    [LocalisableDefault(LocaleEnum.ZHCN, "关闭")]
    [LocalisableDefault(LocaleEnum.ZHHK, "關閉")]
    [LocalisableDefault(LocaleEnum.ZHSG, "关闭")]
    [LocalisableDefault(LocaleEnum.VI, "Tắt")]
    [LocalisableDefault(LocaleEnum.DE, "Ausschalten")]
    public string AutoDetection_Disable_OkButton
    {
        get;
        set;
    }

    /// <summary>
    /// Cancel label for the disable popup. Its defaults match AutoDetection_Enable_CancelButton in
    /// all eight locales, but the two are distinct properties, so setting one leaves the other
    /// unchanged.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Cancel")]
    [LocalisableDefault(LocaleEnum.ESCO, "Cancelar")]
    [LocalisableDefault(LocaleEnum.FR, "Annuler")]
    [LocalisableDefault(LocaleEnum.ZHCN, "取消")]
    [LocalisableDefault(LocaleEnum.ZHHK, "取消")]
    [LocalisableDefault(LocaleEnum.ZHSG, "取消")]
    [LocalisableDefault(LocaleEnum.VI, "Hủy")]
    [LocalisableDefault(LocaleEnum.DE, "Abbrechen")]
    public string AutoDetection_Disable_CancelButton
    {
        get;
        set;
    }

    #endregion

    #region Autoopen enable popup

    /// <summary>
    /// Title of the popup that asks the user to turn Auto Open on. It has the same shape as
    /// AutoDetection_Disable_Title: one default per locale, with the same eight locales.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Turn On Auto Open")]
    [LocalisableDefault(LocaleEnum.ESCO, "Activar la apertura automática")]
    [LocalisableDefault(LocaleEnum.FR, "Activer l’ouverture automatique")]
    [LocalisableDefault(LocaleEnum.ZHCN, "打开自动打开")]
    [LocalisableDefault(LocaleEnum.ZHHK, "打開自動打開")]
    [LocalisableDefault(LocaleEnum.ZHSG, "打开自动打开")]
    [LocalisableDefault(LocaleEnum.VI, "Bật Tự động mở")]
    [LocalisableDefault(LocaleEnum.DE, "Automatisches Öffnen aktivieren")]
    public string AutoDetection_Enable_Title
    {
        get;
        set;
    }

    /// <summary>
    /// Android body of the enable popup, built from three parts joined by \n and \n\n: what Auto
    /// Open does, the location-always and fitness/pedometer permissions it needs, and the question
    /// that the Turn On and Cancel buttons answer.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "If you turn on Auto Open then some gates/doors will automatically open when you are near.\nTo turn on Auto Open, the app requires location always permission and fitness/pedometer permission.\n\n Do you want to turn on Auto Open? ")]
    [LocalisableDefault(LocaleEnum.ESCO, "Si activa la apertura automática, algunas puertas se abrirán automáticamente cuando esté cerca.\nPara activar la apertura automática, la aplicación requiere permiso de ubicación siempre y permiso de aptitud / podómetro.\n\n¿Quieres activar la apertura automática? ")]
    [LocalisableDefault(LocaleEnum.FR, "Si vous activez l’ouverture automatique, certaines portes s’ouvriront automatiquement lorsque vous serez à proximité.\nPour activer l’ouverture automatique, l’application nécessite toujours l’autorisation de localisation et l’autorisation fitness/podomètre.\n\nVoulez-vous activer l’ouverture automatique? ")]
    [LocalisableDefault(LocaleEnum.ZHCN, "如果您打开自动打开，那么当您靠近时，某些门/门将自动打开。\n要开启自动打开功能，应用需要“始终位置”权限和“健身/计步器”权限。\n\n是否要打开自动打开？")]
    [LocalisableDefault(LocaleEnum.ZHHK, "如果您打開自動打開，那麼當您靠近時，某些門/門將自動打開。\n要開啟自動打開功能，應用需要“始終位置”許可權和“健身/計步器”許可權。\n\n是否要打開自動打開？")]
    [LocalisableDefault(LocaleEnum.ZHSG, "如果您打开自动打开，那么当您靠近时，某些门/门将自动打开。\n要开启自动打开功能，应用需要“始终位置”权限和“健身/计步器”权限。\n\n是否要打开自动打开？")]
    [LocalisableDefault(LocaleEnum.VI, "Nếu bạn bật Tự động mở thì một số cổng/cửa sẽ tự động mở khi bạn ở gần.\nĐể bật Tự động mở, ứng dụng yêu cầu quyền luôn có vị trí và quyền thể dục/bước chân.\n\nBạn có muốn bật Tự động mở không? ")]
    [LocalisableDefault(LocaleEnum.DE, "Wenn Sie die automatische Öffnung aktivieren, öffnen sich einige Tore/Türen automatisch, wenn Sie sich in der Nähe befinden.\nUm das automatische Öffnen zu aktivieren, benötigt die App immer die Berechtigung \"Standort\" und die Berechtigung \"Fitness/Schrittzähler\".\n\nMöchten Sie das automatische Öffnen aktivieren? ")]
    public string AutoDetection_Enable_Message_Android
    {
        get;
        set;
    }

    /// <summary>
    /// iOS body of the enable popup. Its defaults are identical to the Android property above, so
    /// the two have to be kept in step whenever the permission wording changes.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "If you turn on Auto Open then some gates/doors will automatically open when you are near.\nTo turn on Auto Open, the app requires location always permission and fitness/pedometer permission.\n\n Do you want to turn on Auto Open? ")]
    [LocalisableDefault(LocaleEnum.ESCO, "Si activa la apertura automática, algunas puertas se abrirán automáticamente cuando esté cerca.\nPara activar la apertura automática, la aplicación requiere permiso de ubicación siempre y permiso de aptitud / podómetro.\n\n¿Quieres activar la apertura automática? ")]
    [LocalisableDefault(LocaleEnum.FR, "Si vous activez l’ouverture automatique, certaines portes s’ouvriront automatiquement lorsque vous serez à proximité.\nPour activer l’ouverture automatique, l’application nécessite toujours l’autorisation de localisation et l’autorisation fitness/podomètre.\n\nVoulez-vous activer l’ouverture automatique? ")]
    [LocalisableDefault(LocaleEnum.ZHCN, "如果您打开自动打开，那么当您靠近时，某些门/门将自动打开。\n要开启自动打开功能，应用需要“始终位置”权限和“健身/计步器”权限。\n\n是否要打开自动打开？")]
    [LocalisableDefault(LocaleEnum.ZHHK, "如果您打開自動打開，那麼當您靠近時，某些門/門將自動打開。\n要開啟自動打開功能，應用需要“始終位置”許可權和“健身/計步器”許可權。\n\n是否要打開自動打開？")]
    [LocalisableDefault(LocaleEnum.ZHSG, "如果您打开自动打开，那么当您靠近时，某些门/门将自动打开。\n要开启自动打开功能，应用需要“始终位置”权限和“健身/计步器”权限。\n\n是否要打开自动打开？")]
    [LocalisableDefault(LocaleEnum.VI, "Nếu bạn bật Tự động mở thì một số cổng/cửa sẽ tự động mở khi bạn ở gần.\nĐể bật Tự động mở, ứng dụng yêu cầu quyền luôn có vị trí và quyền thể dục/bước chân.\n\nBạn có muốn bật Tự động mở không? ")]
    [LocalisableDefault(LocaleEnum.DE, "Wenn Sie die automatische Öffnung aktivieren, öffnen sich einige Tore/Türen automatisch, wenn Sie sich in der Nähe befinden.\nUm das automatische Öffnen zu aktivieren, benötigt die App immer die Berechtigung \"Standort\" und die Berechtigung \"Fitness/Schrittzähler\".\n\nMöchten Sie das automatische Öffnen aktivieren? ")]
    public string AutoDetection_Enable_Message_IOS
    {
        get;
        set;
    }

    /// <summary>
    /// Confirm label for the enable popup, for example EN "Turn On" and DE "Einschalten". It names
    /// the same action as AutoDetection_Enable_Title, so a change to the title's wording may call
    /// for a matching change here.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Turn On")]
    [LocalisableDefault(LocaleEnum.ESCO, "Prender")]
    [LocalisableDefault(LocaleEnum.FR, "Allumer")]
    [LocalisableDefault(LocaleEnum.ZHCN, "开")]
    [LocalisableDefault(LocaleEnum.ZHHK, "開")]
    [LocalisableDefault(LocaleEnum.ZHSG, "开")]
    [LocalisableDefault(LocaleEnum.VI, "Bật")]
    [LocalisableDefault(LocaleEnum.DE, "Einschalten")]
    public string AutoDetection_Enable_OkButton
    {
        get;
        set;
    }

    /// <summary>
    /// Cancel label for the enable popup. It has the same per-locale defaults as the disable
    /// popup's cancel label but is a separate property.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Cancel")]
    [LocalisableDefault(LocaleEnum.ESCO, "Cancelar")]
    [LocalisableDefault(LocaleEnum.FR, "Annuler")]
    [LocalisableDefault(LocaleEnum.ZHCN, "取消")]
    [LocalisableDefault(LocaleEnum.ZHHK, "取消")]
    [LocalisableDefault(LocaleEnum.ZHSG, "取消")]
    [LocalisableDefault(LocaleEnum.VI, "Hủy")]
    [LocalisableDefault(LocaleEnum.DE, "Abbrechen")]
    public string AutoDetection_Enable_CancelButton
    {
        get;
        set;
    }

    #endregion

    #region Restart disable popup

    /// <summary>
    /// Title of the restart notice in the disable flow. Its defaults equal those of
    /// AutoDetection_Enable_Restart_Title, yet the two are separate properties and can drift apart
    /// if only one of them is set.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Restart required")]
    [LocalisableDefault(LocaleEnum.ESCO, "Se requiere reinicio")]
    [LocalisableDefault(LocaleEnum.FR, "Redémarrage requis")]
    [LocalisableDefault(LocaleEnum.ZHCN, "需要重新启动")]
    [LocalisableDefault(LocaleEnum.ZHHK, "需要重新啟動")]
    [LocalisableDefault(LocaleEnum.ZHSG, "需要重新启动")]
    [LocalisableDefault(LocaleEnum.VI, "Yêu cầu khởi động lại")]
    [LocalisableDefault(LocaleEnum.DE, "Neustart erforderlich")]
    public string AutoDetection_Disable_Restart_Title
    {
        get;
        set;
    }

    /// <summary>
    /// Restart message for the disable flow. Its wording talks about finishing the setup of Auto
    /// Open rather than about turning it off. It is the only restart message property declared in
    /// these regions.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "To finish the setup of Auto Open, you will need to restart the app")]
    [LocalisableDefault(LocaleEnum.ESCO, "Para finalizar la configuración de Auto Open, deberá reiniciar la aplicación")]
    [LocalisableDefault(LocaleEnum.FR, "Pour terminer la configuration de l’ouverture automatique, vous devrez redémarrer l’application")]
    [LocalisableDefault(LocaleEnum.ZHCN, "要完成自动打开的设置，您需要重新启动应用程序")]
    [LocalisableDefault(LocaleEnum.ZHHK, "要完成自動打開的設置，您需要重新啟動應用程式")]
    [LocalisableDefault(LocaleEnum.ZHSG, "要完成自动打开的设置，您需要重新启动应用程序")]
    [LocalisableDefault(LocaleEnum.VI, "Để hoàn tất thiết lập Tự động mở, bạn sẽ cần khởi động lại ứng dụng")]
    [LocalisableDefault(LocaleEnum.DE, "Um die Einrichtung von Auto Open abzuschließen, müssen Sie die App neu starten")]
    public string AutoDetection_Disable_Restart_Message
    {
        get;
        set;
    }
    #endregion

    #region Restart enabled popup

    /// <summary>
    /// Title of the restart notice in the enable flow, with the same default text as
    /// AutoDetection_Disable_Restart_Title in every locale.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Restart required")]
    [LocalisableDefault(LocaleEnum.ESCO, "Se requiere reinicio")]
    [LocalisableDefault(LocaleEnum.FR, "Redémarrage requis")]
    [LocalisableDefault(LocaleEnum.ZHCN, "需要重新启动")]
    [LocalisableDefault(LocaleEnum.ZHHK, "需要重新啟動")]
    [LocalisableDefault(LocaleEnum.ZHSG, "需要重新启动")]
    [LocalisableDefault(LocaleEnum.VI, "Yêu cầu khởi động lại")]
    [LocalisableDefault(LocaleEnum.DE, "Neustart erforderlich")]
    public string AutoDetection_Enable_Restart_Title
    {
        get;
        set;
    }
    
    #endregion

    #region Session confirmation popup
    
    /// <summary>
    /// Heading for the zone number in the session confirmation popup. Unlike the Auto Open
    /// properties, its setter is protected, so only this class and types derived from it can assign
    /// the text.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Zone Number")]
    [LocalisableDefault(LocaleEnum.ESCO, "Número de zona")]
    [LocalisableDefault(LocaleEnum.FR, "Numéro de zone")]
    [LocalisableDefault(LocaleEnum.ZHCN, "区域编号")]
    [LocalisableDefault(LocaleEnum.ZHHK, "區域編號")]
    [LocalisableDefault(LocaleEnum.ZHSG, "区域编号")]
    [LocalisableDefault(LocaleEnum.VI, "Số vùng")]
    [LocalisableDefault(LocaleEnum.DE, "Zonennummer")]
    public string Session_Confirm_ZoneHeading
    {
        get;
        protected set;
    }
    
    /// <summary>
    /// Heading used when both the zone and the bay are shown; it is the counterpart of
    /// Session_Confirm_ZoneHeading. Its setter is protected too, so code outside the class
    /// hierarchy can read it but not change it.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Zone and Bay Number")]
    [LocalisableDefault(LocaleEnum.ESCO, "Zona y número de bahía")]
    [LocalisableDefault(LocaleEnum.FR, "Numéro de zone et de baie")]
    [LocalisableDefault(LocaleEnum.ZHCN, "区域和托架编号")]
    [LocalisableDefault(LocaleEnum.ZHHK, "區域和托架編號")]
    [LocalisableDefault(LocaleEnum.ZHSG, "区域和托架编号")]
    [LocalisableDefault(LocaleEnum.VI, "Khu vực và số vịnh")]
    [LocalisableDefault(LocaleEnum.DE, "Zonen- und Buchtnummer")]
    public string Session_Confirm_BayHeading 
    { 
        get; 
        protected set; 
    }
    #endregion
}

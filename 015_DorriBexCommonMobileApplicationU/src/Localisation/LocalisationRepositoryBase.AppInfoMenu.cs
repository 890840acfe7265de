/*
 * Declares localisable display strings for one month abbreviation, four ordinal suffixes, the
 * labels of an app-information view and six menu entries, as one part of the repository's partial
 * class. Each string is an auto-property with LocalisableDefault attributes that pair each of the
 * same eight locale values with a default text, so the data lives in the attributes and the
 * properties hold no logic. Nothing in this file assigns any property, so each one reads null
 * until other code sets it. The protected setters let any caller read a value but allow only this
 * class and its subclasses to change it. A new locale needs one more attribute line on every
 * property here, because this file declares no default for a locale that has no attribute.
 */
using System.Runtime.CompilerServices;

using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;
using TransportLib = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings;
public partial class LocalisationRepositoryBase
{
    #region caledar
    /// <summary>
    /// The English, French and German defaults are the same three letters, but the Vietnamese
    /// default is a full phrase rather than an abbreviation, so a layout sized for three characters
    /// will not fit every locale.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "Dec")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "Dic")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "Dec")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "12 月")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "12 月")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "12 月")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "Tháng mười hai")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "Dec")]
    public string Dec_Short
    {
        // The getter returns whatever was last assigned and does no locale lookup itself; with no
        // initializer the value is null until a setter call, so code that formats or concatenates
        // it should allow for that.
        get;
        // Protected, so code outside this class and its subclasses can read the text but cannot
        // overwrite it.
        protected set;
    }
    #endregion

    #region CalendarStrings
    /// <summary>
    /// This is the first of four parallel ordinal properties, with one text per locale for each
    /// suffix; the Spanish and French defaults match the English ones letter for letter across all
    /// four.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "st")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "st")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "st")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "圣")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "聖")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "圣")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "St")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "St")]
    public string OrdinalIndicator_st
    {
        // Reads null until assigned, like every property in this file.
        get;
        protected set;
    }

    /// <summary>
    /// The Vietnamese and German defaults begin with a capital letter while the English, Spanish
    /// and French ones are lower case, so text that appends this directly after a number shows each
    /// locale's case exactly as given.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "nd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "nd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "nd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "德·")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "德·")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "德·")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "Nd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "Nd")]
    public string OrdinalIndicator_nd
    {
        get;
        protected set;
    }

    /// <summary>
    /// The three Chinese locales share the same upper-case default here, so switching among them
    /// leaves this text unchanged.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "rd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "rd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "rd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "RD")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "RD")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "RD")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "Rd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "Rd")]
    public string OrdinalIndicator_rd
    {
        get;
        protected set;
    }

    /// <summary>
    /// Default lengths differ across locales, for example two letters in English and four in
    /// German, so code that places this after a number cannot assume a fixed width.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "th")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "th")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "th")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "千")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "千")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "千")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "thứ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "heit")]
    public string OrdinalIndicator_th
    {
        get;
        protected set;
    }
    #endregion

    #region AppInfo-View
    /// <summary>
    /// Most labels in this region are upper case, but the French default here is lower case, so the
    /// stored text does not guarantee upper case for every locale and any uniform styling has to be
    /// applied where it is shown.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "USERNAME")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "NOMBRE DE USUARIO")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "nom d'utilisateur")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "用户名")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "使用者名")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "用户名")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "TÊN ĐĂNG NHẬP")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "NUTZERNAME")]
    public string AppInfo_UserNameLabel
    {
        get;
        protected set;
    }

    /// <summary>
    /// The French default repeats the English wording, and only the locale value tells the two
    /// apart; editing one attribute's text leaves the other unchanged because each attribute
    /// carries its own argument.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "APP VERSION")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "VERSIÓN DE LA APLICACIÓN")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "APP VERSION")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "应用版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "應用版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "应用版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "PHIÊN BẢN ỨNG DỤNG")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "APP-VERSION")]
    public string AppInfo_AppVersionLabel
    {
        get;
        protected set;
    }

    /// <summary>
    /// The Taiwan and mainland Chinese defaults are identical strings here, while the Hong Kong
    /// default uses different characters.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "CURRENT TIME")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "TIEMPO ACTUAL")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "HEURE ACTUELLE")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "当前时间")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "當前時間")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "当前时间")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "THỜI GIAN HIỆN TẠI")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "AKTUELLE UHRZEIT")]
    public string AppInfo_CurrentTimeLabel
    {
        get;
        protected set;
    }

    /// <summary>
    /// The French default uses a typographic apostrophe rather than the plain one in the user-name
    /// label, so any search or comparison against these texts must match the exact character.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "DEVICE DETAILS")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "DETALLES DEL DISPOSITIVO")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "DÉTAILS DE L’APPAREIL")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "设备详细信息")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "設備詳細資訊")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "设备详细信息")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "CHI TIẾT THIẾT BỊ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "DETAILS ZUM GERÄT")]
    public string AppInfo_DeviceDetailsLabel
    {
        get;
        protected set;
    }

    /// <summary>
    /// The English and French defaults are identical, and the German one hyphenates only before the
    /// word for version.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "APP DB VERSION")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "VERSIÓN DE APP DB")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "APP DB VERSION")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "应用数据库版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "應用資料庫版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "应用数据库版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "PHIÊN BẢN DB ỨNG DỤNG")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "APP DB-VERSION")]
    public string AppInfo_AppDBVersionLabel
    {
        get;
        protected set;
    }

    /// <summary>
    /// Label for the user's Dorribex identifier. Vietnamese keeps the English text and German joins
    /// it with a hyphen.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "DORRIBEX ID")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "IDENTIFICACIÓN DORRIBEX")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "PIÈCE D’IDENTITÉ DORRIBEX")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "示例身份证")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "示例身份證")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "示例身份证")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "DORRIBEX ID")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "DORRIBEX-ID")]
    public string AppInfo_DorriBexId
    {
        // As with the other labels, the getter returns only what was last set through the
        // protected setter, and it is null before any assignment.
        get;
        protected set;
    }

    /// <summary>
    /// German writes this as a single joined word, unlike the hyphenated German app-version labels
    /// above.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "SYSTEM VERSION")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "VERSIÓN DEL SISTEMA")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "VERSION SYSTÈME")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "系统版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "系統版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "系统版本")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "PHIÊN BẢN HỆ THỐNG")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "SYSTEMVERSION")]
    public string AppInfo_SystemVersionLabel
    {
        get;
        protected set;
    }
    #endregion

    #region Menu
    /// <summary>
    /// The menu region holds six entry labels, each with the same eight locale values as the rest
    /// of the file; most Chinese menu defaults are two characters, which fits narrow menu rows.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "SETTINGS")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "CONFIGURACIÓN")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "PARAMÈTRES")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "设置")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "設置")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "设置")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "CÀI ĐẶT")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "EINSTELLUNGEN")]
    public string Menu_Settings
    {
        get;
        protected set;
    }

    /// <summary>
    /// The Taiwan and mainland Chinese defaults are the same string, and the Hong Kong default
    /// differs, the same pattern seen in the labels above.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "HISTORY")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "HISTORIAL")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "HISTOIRE")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "历史")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "歷史")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "历史")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "LỊCH SỬ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "GESCHICHTE")]
    public string Menu_History
    {
        get;
        protected set;
    }

    /// <summary>
    /// Lengths vary widely here: English and Vietnamese keep the three-letter form, Spanish and
    /// German use full phrases, and the German default is mixed case while every other German menu
    /// default is upper case.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "FAQ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "PREGUNTAS MÁS FRECUENTES")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "FAQ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "常见问题")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "常見問題")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "常见问题")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "FAQ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "Häufig gestellte Fragen")]
    public string Menu_FAQ
    {
        get;
        protected set;
    }

    /// <summary>
    /// Each locale's default is a single word or a short pair of characters, so this entry keeps a
    /// similar width across locales.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "SUPPORT")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "APOYO")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "SOUTIEN")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "支持")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "支援")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "支持")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "HỖ TRỢ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "UNTERSTÜTZEN")]
    public string Menu_Support
    {
        get;
        protected set;
    }

    /// <summary>
    /// The Spanish default spells out a longer phrase than the single English word, so a
    /// fixed-width menu cell sized for English may truncate it.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "TERMS")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "TERMINOS Y CONDICIONES")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "PETITS CARACTÈRES")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "条款")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "條款")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "条款")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "ĐIỀU KIỆN")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "BEDINGUNGEN")]
    public string Menu_Terms
    {
        // Like every setter here, it is reachable only from this class or a subclass, so changing
        // the text at run time goes through that code.
        get;
        protected set;
    }

    /// <summary>
    /// This is the last menu entry; the Vietnamese default is the longest here at several words,
    /// against a single word in English.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.AU_en, "PRIVACY")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.ES_es, "PRIVACIDAD")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.FR_fr, "VIE PRIVÉE")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.TW_zh, "隐私")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.HK_zh, "隱私")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.CN_zh, "隐私")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.VN_vi, "SỰ RIÊNG TƯ")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.DE_de, "PRIVATSPHÄRE")]
    public string Menu_Privacy
    {
        // Returns null until assigned, so a menu built from these properties before assignment
        // would show empty entries.
        get;
        protected set;
    }

    #endregion
}

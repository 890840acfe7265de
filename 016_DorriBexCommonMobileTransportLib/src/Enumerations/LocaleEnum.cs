namespace DorriBex.Common.Mobile.TransportLib.Enumerations;

/// <summary>
/// Members take implicit values by position, so new locales belong at the end; inserting or
/// reordering renumbers every later member.
/// </summary>
public enum LocaleEnum
{
    /// <summary>
    /// en is 0, the default, so an unset Locale reads as en; counting on, zh_hans is 12 and zh_cht
    /// is 26.
    /// </summary>
    en,
    fr,
    /// <summary>
    /// Names use underscores, so a culture tag such as en-US must be converted before parsing by
    /// name.
    /// </summary>
    es,
    
    /// <summary>
    /// English - UK
    /// </summary>
    en_uk,
    /// <summary>
    /// English - US
    /// </summary>
    en_us,
    /// <summary>
    /// English - Australia
    /// </summary>
    en_au,
    /// <summary>
    /// English - Canada
    /// </summary>
    en_ca,
    /// <summary>
    /// French - Canada
    /// </summary>
    fr_ca,
    /// <summary>
    /// Spanish - US
    /// </summary>
    es_us,
    /// <summary>
    /// Simiply translated from Chinese
    /// </summary>
    zh,
    /// <summary>
    /// Vietnamese
    /// </summary>
    vi,
    /// <summary>
    /// German - Original
    /// </summary>
    de,
    /// <summary>
    /// Simple/Simified Chinese -  Replacement for zh_cn, zh_chs, zn_sg
    /// </summary>
    zh_hans,
    /// <summary>
    /// Traditional Chinese -  Replacement for zh_mo, zh_hk, zh_tw 
    /// </summary>
    zh_hant,
    /// <summary>
    /// German - Austria
    /// </summary>
    de_at,
    /// <summary>
    /// German - Germany
    /// </summary>
    de_de,
    /// <summary>
    /// German - Liechtenstein
    /// </summary>
    de_li,
    /// <summary>
    /// German - Luxembourg
    /// </summary>
    de_lu,
    /// <summary>
    /// German - Switzerland
    /// </summary>
    de_ch,
    /// <summary>
    /// Vietnamese - Vietnam
    /// </summary>
    vi_vn,
    /// <summary>
    /// Chinese - Singapore (zh-Hans)
    /// </summary>
    zh_sg,
    /// <summary>
    /// Chinese - Mainland (zh-Hans)
    /// </summary>
    zh_cn,
    /// <summary>
    /// Chinese - Simplified (zh-Hans)
    /// </summary>
    zh_chs,
    /// <summary>
    /// Chinese - Macao (zh-Hant)
    /// </summary>
    zh_mo,
    /// <summary>
    /// Chinese - Hong Kong (zh-Hant)
    /// </summary>
    zh_hk,
    /// <summary>
    /// Chinese - Taiwan (zh-Hant)
    /// </summary>
    zh_tw,
    /// <summary>
    /// Chinese - Taiwan  (zh-Hant)
    /// </summary>
    zh_cht,
}

// Every locale spelling the LocalisationRepositoryBase files use, each pointed at the 016 LocaleEnum member it
// names (or the nearest broader one). They are not members of LocaleEnum itself: 020's LocalResourceManager
// matches locales by member name. The files reach this class through an alias line, as LocaleEnum.X or as
// TransportLib.Enumerations.LocaleEnum.X.
using Locale = DorriBex.Common.Mobile.TransportLib.Enumerations.LocaleEnum;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations;

public static class LocaleEnum
{
    public const Locale en = Locale.en, EN = en, eng = en, English = en, ENGLISH = en, en_Default = en;
    // The files' UK spellings mark their English default (the Booking piece's "English - Default"): en, the
    // layer every English device loads; LocalResourceManager maps no culture to en_uk.
    public const Locale en_uk = Locale.en_uk, EnUK = en, EN_GB = en, EnGb = en, EnGB = en, en_GB = en, UK = en, unitedKingdom = en;
    public const Locale en_us = Locale.en_us, EN_US = en_us, EnUs = en_us, en_US = en_us, En_US = en_us, enUS = en_us, EnglishUSA = en_us, English_US = en_us, English_United_States = en_us, USEnglish = en_us, eng_USA = en_us;
    public const Locale en_au = Locale.en_au, AU = en_au, AU_en = en_au, en_AU = en_au, En_AU = en_au, English_AU = en_au;
    public const Locale es = Locale.es, ES = es, Es = es, ES_ES = es, ES_es = es, EsES = es, EsEs = es, Es_ES = es, es_ES = es, esES = es, Spanish = es, SPANISH = es, Spanish_ES = es, spa = es, spa_ESA = es, spain = es, ES_MX = es, SpanishMX = es, mXICO = es, ESCO = es;
    public const Locale es_us = Locale.es_us, es_US = es_us;
    public const Locale fr = Locale.fr, FR = fr, FR_FR = fr, FR_fr = fr, FrFR = fr, FrFr = fr, Fr_FR = fr, fr_FR = fr, frFR = fr, French = fr, FRENCH = fr, FrenchFR = fr, French_FR = fr, fra = fr, fre_FRA = fr, france = fr;
    public const Locale fr_ca = Locale.fr_ca, FR_CA = fr_ca, fr_CA = fr_ca;
    public const Locale de = Locale.de, DE = de, German = de, GERMAN = de, deu = de, ge = de;
    public const Locale de_de = Locale.de_de, DE_DE = de_de, DE_de = de_de, DeDE = de_de, DeDe = de_de, De_DE = de_de, de_DE = de_de, deDE = de_de, German_DE = de_de, deu_DEU = de_de, germany = de_de;
    public const Locale vi = Locale.vi, VI = vi, Vi = vi, vie = vi, Vietnamese = vi, VIETNAMESE = vi, VI_VI = vi;
    public const Locale vi_vn = Locale.vi_vn, VI_VN = vi_vn, ViVN = vi_vn, ViVn = vi_vn, Vi_VN = vi_vn, vi_VN = vi_vn, viVN = vi_vn, VN = vi_vn, vn = vi_vn, VN_VI = vi_vn, VN_vi = vi_vn, vn_VI = vi_vn, vn_VN = vi_vn, VintVn = vi_vn, Vietnamese_VN = vi_vn, vie_VIE = vi_vn, vietnam = vi_vn;
    public const Locale zh = Locale.zh, ZH = zh, Zh = zh, CHINESE = zh, Mandarin = zh, zho_ZHO = zh, ZhCh = zh, zhCH = zh, CN2 = zh;
    public const Locale zh_hans = Locale.zh_hans, ZhHans = zh_hans, zh_HANS = zh_hans, zhhans = zh_hans, cn_SIM = zh_hans, chi_sim = zh_hans, ChineseSimplified = zh_hans, SimplifiedChinese = zh_hans, CHINESE_SIMPLIFIED = zh_hans, Chinese_Simplified = zh_hans, Zh_MY = zh_hans;
    public const Locale zh_hant = Locale.zh_hant, ZhHant = zh_hant, zh_HANT = zh_hant, cn_TRAD = zh_hant, chi_tra = zh_hant, ChineseTraditional = zh_hant, TraditionalChinese = zh_hant, CHINESE_TRADITIONAL = zh_hant, Chinese_Traditional = zh_hant;
    public const Locale zh_chs = Locale.zh_chs, chs = zh_chs, ZHS = zh_chs, CHINESE_SIMPLIFIED1 = zh_chs;
    public const Locale zh_cht = Locale.zh_cht, cht = zh_cht, ZHT = zh_cht, CNT = zh_cht, cht_CHI = zh_cht;
    public const Locale zh_cn = Locale.zh_cn, ZH_CN = zh_cn, ZhCN = zh_cn, ZhCn = zh_cn, zh_CN = zh_cn, zhCN = zh_cn, ZHCN = zh_cn, zhcn = zh_cn, CN = zh_cn, CN_zh = zh_cn, china = zh_cn, chi_CHI = zh_cn, ZH_PRC = zh_cn, Chinese_Mainland = zh_cn, Chinese_Simplified_CN = zh_cn, Mandarin_CN = zh_cn, ChinesePinyin = zh_cn;
    public const Locale zh_sg = Locale.zh_sg, ZH_SG = zh_sg, ZhSG = zh_sg, ZhSg = zh_sg, Zh_SG = zh_sg, ZHSG = zh_sg, singapore = zh_sg, chi_sin = zh_sg, zh_Hans_SG = zh_sg, Mandarin_SG = zh_sg;
    public const Locale zh_hk = Locale.zh_hk, ZH_HK = zh_hk, ZhHK = zh_hk, ZhHk = zh_hk, zh_HK = zh_hk, Zh_HK = zh_hk, zhHK = zh_hk, ZHHK = zh_hk, HK = zh_hk, HK_zh = zh_hk, ChineseHongKongSAR = zh_hk, Chinese_Traditional_HK = zh_hk, Mandarin_HK = zh_hk, cn_YUE = zh_hk, yue_hant = zh_hk, CantoneseTraditional = zh_hk, CantoneseChinese = zh_hk;
    public const Locale zh_tw = Locale.zh_tw, ZH_TW = zh_tw, ZhTW = zh_tw, ZhTw = zh_tw, zh_TW = zh_tw, zhtw = zh_tw, TW = zh_tw, TW_zh = zh_tw, taiwan = zh_tw, Chinese_Traditional_TW = zh_tw;
    // The DayMonthNames piece holds its Spanish texts under Fr, its French under De and its German under CharmEnGb.
    public const Locale Fr = es, De = fr, CharmEnGb = de;
}

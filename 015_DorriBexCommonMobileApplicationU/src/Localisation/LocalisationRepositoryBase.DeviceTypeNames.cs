/*
 * Adds to the partial LocalisationRepositoryBase class a set of string properties: a cancel
 * prompt, an invalid-violation-provider message, device type names 5 to 9, and device subtype
 * names 0 to 9, 100 and 101. Each property carries one LocalisableDefault attribute per locale,
 * eight locales per property, and each attribute pairs a LocaleEnum value with the text for that
 * locale. The attributes are metadata only. Nothing declared here copies them into the properties,
 * which are plain auto-properties that hold null until something assigns them. The using alias
 * lets every attribute reach LocaleEnum through the Spellings namespace.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;
using TransportLib = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings;

public partial class LocalisationRepositoryBase
{
    /// <summary>
    /// The same attribute is applied eight times to one property, which compiles only because
    /// LocalisableDefault's usage allows multiple instances. Each instance names a different
    /// locale. Every property here lists them in the same order: en_GB, de_DE, es_ES, fr_FR, vi_VN,
    /// zh_CN, zh_HANS, zh_HANT. Adding a locale therefore means adding one more attribute to every
    /// property in this class block.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB, 
        "Cancel")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE, 
        "Abbrechen")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES, 
        "Cancelar")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR, 
        "Annuler")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN, 
        "Hủy")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN, 
        "取消")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS, 
        "取消")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT, 
        "取消")]
    public string Violation_Provider_Choose_Cancel { get; set; }

    /// <summary>
    /// Every property here gives zh_CN and zh_HANS identical text, while zh_HANT carries its own
    /// string. In this entry the zh_HANT characters differ from the simplified ones, so editing the
    /// simplified text does not update the traditional one.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB, 
        "Invalid Violation Provider")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE, 
        "Anbieter für ungültige Verstöße")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES, 
        "Proveedor de infracciones no válido")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR, 
        "Fournisseur de violation non valide")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN, 
        "Nhà cung cấp vi phạm không hợp lệ")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN, 
        "无效的冲突提供程序")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS, 
        "无效的冲突提供程序")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT, 
        "無效的衝突提供程式")]
    public string Violation_Provider_Invalid { get; set; }

    /// <summary>
    /// DeviceType_5_Name, DeviceType_6_Name and DeviceType_8_Name carry identical defaults in all
    /// eight locales, starting from "Gate" in en_GB. Each is a separate property, so a wording
    /// change must be repeated on all three to keep them matching.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Gate")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Pforte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Puerta")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Porte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Cổng")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "門")]
    public string DeviceType_5_Name { get; set; }

    /// <summary>
    /// Same defaults as DeviceType_5_Name, locale by locale. The number in the property name is
    /// part of the name only, and nothing shown here maps it to any value.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Gate")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Pforte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Puerta")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Porte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Cổng")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "門")]
    public string DeviceType_6_Name { get; set; }

    /// <summary>
    /// DeviceType_7_Name and DeviceType_9_Name share the "Door" set of defaults. In es_ES, fr_FR,
    /// zh_CN, zh_HANS and zh_HANT the door text equals the gate text of types 5, 6 and 8 (for
    /// example "Puerta" and "Porte"). Only en_GB, de_DE and vi_VN give the two groups different
    /// words.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Door")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Tür")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Puerta")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Porte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Cửa")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "門")]
    public string DeviceType_7_Name { get; set; }

    /// <summary>
    /// Third copy of the gate defaults, identical to DeviceType_5_Name and DeviceType_6_Name in
    /// every locale. DeviceType_7_Name sits before it with door text, so gate and door entries
    /// alternate in declaration order rather than being grouped.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Gate")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Pforte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Puerta")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Porte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Cổng")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "門")]
    public string DeviceType_8_Name { get; set; }

    /// <summary>
    /// Matches DeviceType_7_Name string for string. The two are independent properties with their
    /// own setters, so they can hold different texts once assigned.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Door")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Tür")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Puerta")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Porte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Cửa")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "门")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "門")]
    public string DeviceType_9_Name { get; set; }

    /// <summary>
    /// Subtypes 0 and 1 are the only entries here whose defaults are empty strings, and they are
    /// empty for every one of the eight locales.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "")]
    public string DeviceSubType_0_Name { get; set; }

    /// <summary>
    /// Declared with the same eight empty defaults as DeviceSubType_0_Name. The setter still
    /// accepts any string, and a value assigned later replaces the property's initial null whatever
    /// these attributes hold.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "")]
    public string DeviceSubType_1_Name { get; set; }

    /// <summary>
    /// Subtypes 2 and 3 form a left/right pair. Here zh_CN, zh_HANS and zh_HANT share the same
    /// single character, so unlike most entries the traditional locale needs no separate spelling.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Left")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Links")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Izquierda")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Gauche")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Bên trái")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "左")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "左")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "左")]
    public string DeviceSubType_2_Name { get; set; }

    /// <summary>
    /// Mirror of DeviceSubType_2_Name with the right-hand text. The vi_VN strings for left and
    /// right both begin with "Bên", the same word DeviceSubType_7_Name uses on its own.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Right")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Rechts")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Derecha")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Droite")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Bên phải")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "右")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "右")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "右")]
    public string DeviceSubType_3_Name { get; set; }

    /// <summary>
    /// Middle subtype. The zh_HANT string differs from zh_HANS by one character, so both must be
    /// edited when the simplified wording changes.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Middle")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Mitte")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Medio")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Milieu")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Trung")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "中间")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "中间")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "中間")]
    public string DeviceSubType_4_Name { get; set; }

    /// <summary>
    /// Front subtype. The de_DE default keeps a trailing hyphen as part of the string, so anything
    /// that displays it or joins it with other text shows that character.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Front")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Vorder-")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Frente")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Devant")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Mặt trận")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "前面")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "前面")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "前面")]
    public string DeviceSubType_5_Name { get; set; }

    /// <summary>
    /// Back subtype. All three Chinese locales carry the identical string, and since each is a
    /// separate attribute, one wording change must be made three times.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Back")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Zurück")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Atrás")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Précédent")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Lưng")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "返回")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "返回")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "返回")]
    public string DeviceSubType_6_Name { get; set; }

    /// <summary>
    /// Side subtype. The zh_HANT character differs from the one shared by zh_CN and zh_HANS.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Side")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Seite")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Lado")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Côté")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Bên")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "边")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "边")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "邊")]
    public string DeviceSubType_7_Name { get; set; }

    /// <summary>
    /// Entry subtype, declared next to DeviceSubType_9_Name for exit. Its zh_HANT text differs by
    /// one character from the simplified form used by zh_CN and zh_HANS.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Entry")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Eintrag")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Entrada")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Entrée")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Mục")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "进入")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "进入")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "進入")]
    public string DeviceSubType_8_Name { get; set; }

    /// <summary>
    /// Exit subtype. Its three Chinese strings are identical, unlike its entry counterpart, whose
    /// traditional text differs.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Exit")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Ausgang")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Salida")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Sortie")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Thoát")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "退出")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "退出")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "退出")]
    public string DeviceSubType_9_Name { get; set; }

    /// <summary>
    /// Subtype numbering jumps from 9 to 100 here, and no property named for 10 to 99 is declared
    /// in this class block. Kitchen has a distinct zh_HANT spelling, while zh_CN and zh_HANS share
    /// theirs.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Kitchen")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Küche")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Cocina")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Cuisine")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Nhà bếp")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "厨房")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "厨房")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "廚房")]
    public string DeviceSubType_100_Name { get; set; }

    /// <summary>
    /// Bedroom subtype, the last property in the class block. Like DeviceSubType_100_Name it has a
    /// distinct zh_HANT spelling. A further numbered subtype would need a new property with its own
    /// eight LocalisableDefault attributes in the same locale order.
    /// </summary>
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.en_GB,
        "Bedroom")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.de_DE,
        "Schlafzimmer")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.es_ES,
        "Dormitorio")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.fr_FR,
        "Chambre")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.vi_VN,
        "Phòng ngủ")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_CN,
        "卧室")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANS,
        "卧室")]
    [Attributes.LocalisableDefault(
        TransportLib.Enumerations.LocaleEnum.zh_HANT,
        "臥室")]
    public string DeviceSubType_101_Name { get; set; }
}

/*
 * Declares eighteen string properties on the partial LocalisationRepositoryBase, Device_A_36_Name
 * through Device_A_53_Name. Each one carries eight LocalisableDefault attributes, and each
 * attribute pairs a LocaleEnum value with a default text for that locale. The texts name places to
 * enter and leave: four compass-point entries, four compass-point exits, four numbered lane
 * entries, four lane exits, and then a front entry and a back entry. No logic runs here. The
 * attributes are metadata that take effect only where other code reads them by reflection, while
 * the properties are plain get/set storage with no initializer in this file.
 */
using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;
using TransportLib = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings;

public partial class LocalisationRepositoryBase
{
    /// <summary>
    /// First of the four compass-point entries, with the English default "North Entry". Like every
    /// property in this file, it lists its locales in one fixed order: en, es, fr, vi, de, zh_hans,
    /// zh_hant, yue_hant. Keeping that order makes a missing or duplicated locale easy to see when
    /// a language is added.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "North Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada Norte")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée nord")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Nhập cảnh phía Bắc")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Eingang Nord")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "北入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "北入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "北入口")]
    public string Device_A_36_Name { get; set; }
    /// <summary>
    /// "South Entry". The number in the property name rises by one per property across this file,
    /// from 36 here at the top to 53 at the bottom, with no gaps.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "South Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada Sur")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée sud")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Nhập cảnh phía Nam")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Eingang Süd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "南入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "南入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "南入口")]
    public string Device_A_37_Name { get; set; }
    /// <summary>
    /// "East Entry". Attribute arguments must be compile-time constants, so each default is a
    /// string literal, and changing one means rebuilding the assembly rather than editing data at
    /// runtime.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "East Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada Este")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée Est")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Nhập cảnh phía Đông")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Eingang Ost")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "东入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "东入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "東入口")]
    public string Device_A_38_Name { get; set; }
    /// <summary>
    /// "West Entry" is the last compass entry. The entries run north, south, east, west, and the
    /// exits that follow keep that order, so the entry at suffix n pairs with the exit at n+4.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "West Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada Oeste")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée ouest")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối vào phía Tây")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Eingang West")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "西入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "西入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "西入口")]
    public string Device_A_39_Name { get; set; }
    /// <summary>
    /// "North Exit" starts the compass exits. Traced as an example, North Entry has suffix 36, so
    /// North Exit has 36+4=40.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "North Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida Norte")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie Nord")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra phía Bắc")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Ausgang Nord")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "北口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "北口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "北口")]
    public string Device_A_40_Name { get; set; }
    /// <summary>
    /// "South Exit". The getter and setter are public, so a value assigned at runtime lives only in
    /// the property. The attribute defaults are fixed metadata on the member and stay unchanged.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "South Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida Sur")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie Sud")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra phía Nam")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Ausgang Süd")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "南口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "南口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "南口")]
    public string Device_A_41_Name { get; set; }
    /// <summary>
    /// "East Exit". TransportLib is the alias declared at the top for the Spellings namespace, so
    /// TransportLib.Enumerations.LocaleEnum resolves to the LocaleEnum type under
    /// Spellings.Enumerations. Removing or renaming the alias would stop every attribute line here
    /// from compiling.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "East Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida Este")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie Est")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra phía Đông")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Ausgang Ost")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "东口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "东口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "東口")]
    public string Device_A_42_Name { get; set; }
    /// <summary>
    /// "West Exit" closes the compass group, which has eight properties with suffixes 36 to 43.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "West Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida Oeste")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie ouest")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra phía Tây")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Ausgang West")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "西口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "西口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "西口")]
    public string Device_A_43_Name { get; set; }
    /// <summary>
    /// "Lane 1 Entry" begins the four lane entries at suffixes 44 to 47. Lane k maps to suffix
    /// 43+k, so lane 1 is 44 and lane 3 is 46.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 1 Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada al carril 1")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée de la voie 1")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối vào làn 1")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Spur 1 Eingang")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "车道 1 入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "车道 1 入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "車道 1 入口")]
    public string Device_A_44_Name { get; set; }
    /// <summary>
    /// "Lane 2 Entry". The lane number is written inside each translated text, so renumbering a
    /// lane means editing all eight strings of the property, not only the English one.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 2 Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada al carril 2")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée de la voie 2")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối vào làn đường 2")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Spur 2 Einfahrt")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "2号车道入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "2号车道入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "2號車道入口")]
    public string Device_A_45_Name { get; set; }
    /// <summary>
    /// "Lane 3 Entry", suffix 46. Because the class is partial, these properties join the members
    /// declared in the other parts of LocalisationRepositoryBase into one type, so their names must
    /// not clash with any member declared there.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 3 Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada al carril 3")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée de la voie 3")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối vào làn đường 3")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Spur 3 Einfahrt")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "3号车道入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "3号车道入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "3號車道入口")]
    public string Device_A_46_Name { get; set; }
    /// <summary>
    /// "Lane 4 Entry" is the last lane entry, at suffix 47. It keeps the same eight-locale order as
    /// the lanes before it.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 4 Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada al carril 4")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée de la voie 4")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối vào làn 4")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Spur 4 Einfahrt")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "4号车道入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "4号车道入口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "4號車道入口")]
    public string Device_A_47_Name { get; set; }
    /// <summary>
    /// "Lane 1 Exit" starts the lane exits at suffixes 48 to 51. Lane k exit maps to 47+k, four
    /// above the matching entry, so lane 1 entry is 44 and lane 1 exit is 48.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 1 Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida del carril 1")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie de la voie 1")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra làn 1")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Ausfahrt Spur 1")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "车道 1 出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "车道 1 出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "車道 1 出口")]
    public string Device_A_48_Name { get; set; }
    /// <summary>
    /// "Lane 2 Exit", suffix 49. As with the entries, the lane number appears inside every locale's
    /// text.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 2 Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida del carril 2")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie de la voie 2")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra làn 2")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Ausfahrt Spur 2")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "车道 2 出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "车道 2 出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "車道 2 出口")]
    public string Device_A_49_Name { get; set; }
    /// <summary>
    /// "Lane 3 Exit", suffix 50. By the 47+k rule, lane 3 gives 47+3=50.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 3 Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida del carril 3")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie de la voie 3")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra làn 3")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Spur 3 Ausgang")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "3号车道出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "3号车道出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "3號車道出口")]
    public string Device_A_50_Name { get; set; }
    /// <summary>
    /// "Lane 4 Exit" is the last lane property, at suffix 51. It mirrors "Lane 4 Entry" at 47.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Lane 4 Exit")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Salida del carril 4")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Sortie de la voie 4")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối ra làn 4")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Spur 4 Ausgang")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "4号车道出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "4号车道出口")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "4號車道出口")]
    public string Device_A_51_Name { get; set; }
    /// <summary>
    /// "Front Entry" begins the final pair, suffixes 52 and 53. This pair names entries by front
    /// and back rather than by compass point or lane, and it has no matching exits in this file.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Front Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada principal")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Entrée frontale")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Lối vào phía trước")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Vorderer Einstieg")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "前门")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "前门")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "前門")]
    public string Device_A_52_Name { get; set; }
    /// <summary>
    /// "Back Entry" is the final property, at suffix 53. It carries the same eight locales as every
    /// other property here, so none of them lacks a default text for this name.
    /// </summary>
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.en, "Back Entry")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.es, "Entrada trasera")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.fr, "Retour de l’entrée")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.vi, "Quay lại mục nhập")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.de, "Zurück Einstieg")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hans, "返回")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.zh_hant, "返回")]
    [LocalisableDefault(TransportLib.Enumerations.LocaleEnum.yue_hant, "返回")]
    public string Device_A_53_Name { get; set; }
}

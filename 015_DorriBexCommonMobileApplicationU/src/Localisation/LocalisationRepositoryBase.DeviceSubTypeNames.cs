/*
 * Declares string properties on the partial LocalisationRepositoryBase that carry default display
 * names in eight locales: EN, ES, FR, ZH, ZHS, ZHT, VI and DE. There are eleven device subtype
 * names numbered 102 to 112 and seven default device names. Each property is a plain auto-property
 * that starts as null. Its per-locale defaults exist only as LocalisableDefault attribute
 * metadata, which .NET exposes through reflection rather than through the property value. For
 * example, the DE attribute on DeviceSubType_103_Name carries "Toilette". The alias on this line
 * fixes LocaleEnum to the Spellings.Enumerations type for every attribute below.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

public partial class LocalisationRepositoryBase
{
    // SECTION 3: SUBTYPES
    [LocalisableDefault(LocaleEnum.EN, "Bathroom")]
    [LocalisableDefault(LocaleEnum.ES, "Baño")]
    [LocalisableDefault(LocaleEnum.FR, "Salle de Bains")]
    [LocalisableDefault(LocaleEnum.ZH, "浴室")]
    [LocalisableDefault(LocaleEnum.ZHS, "浴室")]
    [LocalisableDefault(LocaleEnum.ZHT, "浴室")]
    [LocalisableDefault(LocaleEnum.VI, "Phòng tắm")]
    [LocalisableDefault(LocaleEnum.DE, "Badezimmer")]
    public string DeviceSubType_102_Name { get; set; }

    /// <summary>
    /// Here the ZHT text differs from the shared ZH and ZHS text, unlike the bathroom entry above.
    /// Each Chinese locale therefore keeps its own attribute rather than one value standing for all
    /// three.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Toilet")]
    [LocalisableDefault(LocaleEnum.ES, "Inodoro")]
    [LocalisableDefault(LocaleEnum.FR, "Toilette")]
    [LocalisableDefault(LocaleEnum.ZH, "厕所")]
    [LocalisableDefault(LocaleEnum.ZHS, "厕所")]
    [LocalisableDefault(LocaleEnum.ZHT, "廁所")]
    [LocalisableDefault(LocaleEnum.VI, "Nhà vệ sinh")]
    [LocalisableDefault(LocaleEnum.DE, "Toilette")]
    public string DeviceSubType_103_Name { get; set; }

    /// <summary>
    /// The five Latin-script locales each get a distinct word, while ZH, ZHS and ZHT repeat the
    /// same characters.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Shower")]
    [LocalisableDefault(LocaleEnum.ES, "Ducha")]
    [LocalisableDefault(LocaleEnum.FR, "Douche")]
    [LocalisableDefault(LocaleEnum.ZH, "淋浴")]
    [LocalisableDefault(LocaleEnum.ZHS, "淋浴")]
    [LocalisableDefault(LocaleEnum.ZHT, "淋浴")]
    [LocalisableDefault(LocaleEnum.VI, "Mưa rào")]
    [LocalisableDefault(LocaleEnum.DE, "Dusche")]
    public string DeviceSubType_104_Name { get; set; }

    /// <summary>
    /// The FR default uses a typographic apostrophe (’), not the ASCII one. Any edit or string
    /// comparison against this text has to keep that exact character.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Spare Room")]
    [LocalisableDefault(LocaleEnum.ES, "Habitación de repuesto")]
    [LocalisableDefault(LocaleEnum.FR, "Chambre d’amis")]
    [LocalisableDefault(LocaleEnum.ZH, "备用房间")]
    [LocalisableDefault(LocaleEnum.ZHS, "备用房间")]
    [LocalisableDefault(LocaleEnum.ZHT, "備用房間")]
    [LocalisableDefault(LocaleEnum.VI, "Phòng dự phòng")]
    [LocalisableDefault(LocaleEnum.DE, "Gästezimmer")]
    public string DeviceSubType_105_Name { get; set; }

    /// <summary>
    /// All three Chinese locales share one value here, so a change to one should be checked against
    /// the other two.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Lounge Room")]
    [LocalisableDefault(LocaleEnum.ES, "Sala de estar")]
    [LocalisableDefault(LocaleEnum.FR, "Salon")]
    [LocalisableDefault(LocaleEnum.ZH, "休息室")]
    [LocalisableDefault(LocaleEnum.ZHS, "休息室")]
    [LocalisableDefault(LocaleEnum.ZHT, "休息室")]
    [LocalisableDefault(LocaleEnum.VI, "Phòng Lounge")]
    [LocalisableDefault(LocaleEnum.DE, "Wohnzimmer")]
    public string DeviceSubType_106_Name { get; set; }

    /// <summary>
    /// FR and DE reuse the English word. A default that equals the EN text is therefore not by
    /// itself a sign that a locale was left untranslated.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Lobby")]
    [LocalisableDefault(LocaleEnum.ES, "Vestíbulo")]
    [LocalisableDefault(LocaleEnum.FR, "Lobby")]
    [LocalisableDefault(LocaleEnum.ZH, "大堂")]
    [LocalisableDefault(LocaleEnum.ZHS, "大堂")]
    [LocalisableDefault(LocaleEnum.ZHT, "大堂")]
    [LocalisableDefault(LocaleEnum.VI, "Hành lang")]
    [LocalisableDefault(LocaleEnum.DE, "Lobby")]
    public string DeviceSubType_107_Name { get; set; }

    /// <summary>
    /// The ZHT variant differs from ZH and ZHS, so the three Chinese attributes cannot be merged
    /// for this name.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Main Warehouse")]
    [LocalisableDefault(LocaleEnum.ES, "Almacén principal")]
    [LocalisableDefault(LocaleEnum.FR, "Entrepôt principal")]
    [LocalisableDefault(LocaleEnum.ZH, "总仓库")]
    [LocalisableDefault(LocaleEnum.ZHS, "总仓库")]
    [LocalisableDefault(LocaleEnum.ZHT, "總倉庫")]
    [LocalisableDefault(LocaleEnum.VI, "Kho chính")]
    [LocalisableDefault(LocaleEnum.DE, "Hauptlager")]
    public string DeviceSubType_108_Name { get; set; }

    /// <summary>
    /// The DE default is a hyphenated compound. ZHT again differs from the ZH and ZHS pair.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Employee Lounge")]
    [LocalisableDefault(LocaleEnum.ES, "Salón de empleados")]
    [LocalisableDefault(LocaleEnum.FR, "Salon des employés")]
    [LocalisableDefault(LocaleEnum.ZH, "员工休息室")]
    [LocalisableDefault(LocaleEnum.ZHS, "员工休息室")]
    [LocalisableDefault(LocaleEnum.ZHT, "員工休息室")]
    [LocalisableDefault(LocaleEnum.VI, "Phòng chờ nhân viên")]
    [LocalisableDefault(LocaleEnum.DE, "Mitarbeiter-Lounge")]
    public string DeviceSubType_109_Name { get; set; }

    /// <summary>
    /// DE keeps the English text unchanged, while ES capitalises the second noun. Both are stored
    /// exactly as written.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Truckers Lounge")]
    [LocalisableDefault(LocaleEnum.ES, "Salón de Camioneros")]
    [LocalisableDefault(LocaleEnum.FR, "Salon des camionneurs")]
    [LocalisableDefault(LocaleEnum.ZH, "卡车司机休息室")]
    [LocalisableDefault(LocaleEnum.ZHS, "卡车司机休息室")]
    [LocalisableDefault(LocaleEnum.ZHT, "卡車司機休息室")]
    [LocalisableDefault(LocaleEnum.VI, "Phòng chờ tài xế xe tải")]
    [LocalisableDefault(LocaleEnum.DE, "Truckers Lounge")]
    public string DeviceSubType_110_Name { get; set; }

    /// <summary>
    /// This is the second-to-last subtype, number 111. ZHT again carries its own variant.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Office Hallway")]
    [LocalisableDefault(LocaleEnum.ES, "Pasillo de la oficina")]
    [LocalisableDefault(LocaleEnum.FR, "Couloir de bureau")]
    [LocalisableDefault(LocaleEnum.ZH, "办公走廊")]
    [LocalisableDefault(LocaleEnum.ZHS, "办公走廊")]
    [LocalisableDefault(LocaleEnum.ZHT, "辦公走廊")]
    [LocalisableDefault(LocaleEnum.VI, "Hành lang văn phòng")]
    [LocalisableDefault(LocaleEnum.DE, "Büroflur")]
    public string DeviceSubType_111_Name { get; set; }

    /// <summary>
    /// The attributes here list VI and DE before the Chinese locales, unlike the entries above. The
    /// same eight locales still each appear once.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Pedestrian")]
    [LocalisableDefault(LocaleEnum.ES, "Peatón")]
    [LocalisableDefault(LocaleEnum.FR, "Piéton")]
    [LocalisableDefault(LocaleEnum.VI, "Bằng chân")]
    [LocalisableDefault(LocaleEnum.DE, "Fußgänger")]
    [LocalisableDefault(LocaleEnum.ZH, "行人")]
    [LocalisableDefault(LocaleEnum.ZHS, "行人")]
    [LocalisableDefault(LocaleEnum.ZHT, "行人")]
    public string DeviceSubType_112_Name { get; set; }

    // SECTION 7: DEFAULT DEVICES
    [LocalisableDefault(LocaleEnum.EN, "Extra Room")]
    [LocalisableDefault(LocaleEnum.ES, "Habitación Extra")]
    [LocalisableDefault(LocaleEnum.FR, "Chambre Supplémentaire")]
    [LocalisableDefault(LocaleEnum.ZH, "额外客房")]
    [LocalisableDefault(LocaleEnum.ZHS, "额外客房")]
    [LocalisableDefault(LocaleEnum.ZHT, "額外客房")]
    [LocalisableDefault(LocaleEnum.VI, "Phòng phụ")]
    [LocalisableDefault(LocaleEnum.DE, "Zusätzliches Zimmer")]
    public string Device_7_106_Name { get; set; }

    /// <summary>
    /// Device_A_30 to Device_A_35 form one numbered run of six names: entries at 30 to 32 and exits
    /// at 33 to 35. They follow a Device_&lt;group&gt;_&lt;number&gt;_Name pattern, unlike the
    /// DeviceSubType_&lt;number&gt;_Name pattern above, and list their attributes in the same order
    /// as subtype 112.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Left Entry")]
    [LocalisableDefault(LocaleEnum.ES, "Entrada izquierda")]
    [LocalisableDefault(LocaleEnum.FR, "Entrée de gauche")]
    [LocalisableDefault(LocaleEnum.VI, "Mục nhập bên trái")]
    [LocalisableDefault(LocaleEnum.DE, "Linker Eintrag")]
    [LocalisableDefault(LocaleEnum.ZH, "左入口")]
    [LocalisableDefault(LocaleEnum.ZHS, "左入口")]
    [LocalisableDefault(LocaleEnum.ZHT, "左入口")]
    public string Device_A_30_Name { get; set; }

    /// <summary>
    /// Middle Entry is number 31, between Left at 30 and Right at 32. ZHT differs from the ZH and
    /// ZHS pair.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Middle Entry")]
    [LocalisableDefault(LocaleEnum.ES, "Entrada intermedia")]
    [LocalisableDefault(LocaleEnum.FR, "Entrée du milieu")]
    [LocalisableDefault(LocaleEnum.VI, "Nhập cảnh giữa")]
    [LocalisableDefault(LocaleEnum.DE, "Mittlerer Einstieg")]
    [LocalisableDefault(LocaleEnum.ZH, "中间入口")]
    [LocalisableDefault(LocaleEnum.ZHS, "中间入口")]
    [LocalisableDefault(LocaleEnum.ZHT, "中間入口")]
    public string Device_A_31_Name { get; set; }

    /// <summary>
    /// Right Entry, number 32, ends the entry trio. The next property starts the exits.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Right Entry")]
    [LocalisableDefault(LocaleEnum.ES, "Entrada derecha")]
    [LocalisableDefault(LocaleEnum.FR, "Entrée à droite")]
    [LocalisableDefault(LocaleEnum.VI, "Nhập đúng")]
    [LocalisableDefault(LocaleEnum.DE, "Richtiger Eintrag")]
    [LocalisableDefault(LocaleEnum.ZH, "正確進入")]
    [LocalisableDefault(LocaleEnum.ZHS, "正確進入")]
    [LocalisableDefault(LocaleEnum.ZHT, "正確進入")]
    public string Device_A_32_Name { get; set; }

    /// <summary>
    /// The exits mirror the entries in left, middle, right order, with numbers offset by three:
    /// Left Entry 30 plus 3 gives Left Exit 33.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Left Exit")]
    [LocalisableDefault(LocaleEnum.ES, "Salida a la izquierda")]
    [LocalisableDefault(LocaleEnum.FR, "Sortie gauche")]
    [LocalisableDefault(LocaleEnum.VI, "Lối ra bên trái")]
    [LocalisableDefault(LocaleEnum.DE, "Linker Ausgang")]
    [LocalisableDefault(LocaleEnum.ZH, "左出口")]
    [LocalisableDefault(LocaleEnum.ZHS, "左出口")]
    [LocalisableDefault(LocaleEnum.ZHT, "左出口")]
    public string Device_A_33_Name { get; set; }

    /// <summary>
    /// Middle Exit is number 34, matching Middle Entry 31 plus 3. As with Middle Entry, ZHT has its
    /// own variant.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Middle Exit")]
    [LocalisableDefault(LocaleEnum.ES, "Salida intermedia")]
    [LocalisableDefault(LocaleEnum.FR, "Sortie du milieu")]
    [LocalisableDefault(LocaleEnum.VI, "Lối ra giữa")]
    [LocalisableDefault(LocaleEnum.DE, "Mittlerer Ausgang")]
    [LocalisableDefault(LocaleEnum.ZH, "中间出口")]
    [LocalisableDefault(LocaleEnum.ZHS, "中间出口")]
    [LocalisableDefault(LocaleEnum.ZHT, "中間出口")]
    public string Device_A_34_Name { get; set; }

    /// <summary>
    /// Right Exit, number 35, is the last property in the group. Its three Chinese locales share
    /// one value.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EN, "Right Exit")]
    [LocalisableDefault(LocaleEnum.ES, "Salida a la derecha")]
    [LocalisableDefault(LocaleEnum.FR, "Sortie à droite")]
    [LocalisableDefault(LocaleEnum.VI, "Lối ra bên phải")]
    [LocalisableDefault(LocaleEnum.DE, "Rechter Ausgang")]
    [LocalisableDefault(LocaleEnum.ZH, "右出口")]
    [LocalisableDefault(LocaleEnum.ZHS, "右出口")]
    [LocalisableDefault(LocaleEnum.ZHT, "右出口")]
    public string Device_A_35_Name { get; set; }
}

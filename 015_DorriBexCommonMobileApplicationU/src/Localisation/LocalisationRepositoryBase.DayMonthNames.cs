/*
 * Holds, as one part of the partial LocalisationRepositoryBase, nullable string properties for
 * short weekday names, words for today, yesterday and tomorrow, two relative-date templates and
 * short month names. Each property carries one LocalisableDefault attribute for each of the same
 * eight LocaleEnum values (EnGB, Fr, De, ZhHans, ZhHant, Zh, Vi and CharmEnGb), so together they
 * form a table of default text by property and locale. Attributes are metadata and assign nothing,
 * so each property reads null until something sets it, for instance this class or a subclass
 * through the protected setter. The alias fixes LocaleEnum to the Spellings.Enumerations type for
 * every attribute below.
 */
using LocaleEnum = DorriBex.Common.Mobile.Application.UserLib.Localisation.Spellings.Enumerations.LocaleEnum;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Localisation;

public partial class LocalisationRepositoryBase
{
    /// <summary>
    /// Short weekday name. Each attribute pairs one locale with its default text. A locale added to
    /// the table needs one more attribute on every property in this file to keep the
    /// eight-per-property layout.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Fri") ]
    [LocalisableDefault(LocaleEnum.Fr, "Vie")     ]
    [LocalisableDefault(LocaleEnum.De, "ven")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "周五")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "週五")     ]
    [LocalisableDefault(LocaleEnum.Zh, "周五")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Thứ sáu")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Fr")     ]
    
    public string? Fri_Short { get; protected set; }
    
    /// <summary>
    /// Laid out the same as Fri_Short. The ZhHant entry writes 週 where ZhHans and Zh write 周. In
    /// these weekday names, that one character is the only difference between the Chinese variants.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Sat") ]
    [LocalisableDefault(LocaleEnum.Fr, "sábado")  ]
    [LocalisableDefault(LocaleEnum.De, "sam")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "周六")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "週六")     ]
    [LocalisableDefault(LocaleEnum.Zh, "周六")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Thứ bảy")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Sa")     ]
    public string? Sat_Short { get; protected set; }
    
    /// <summary>
    /// Like the other weekday entries, these values hold no format placeholder. They can be shown
    /// as they are, or passed as the argument to the Last and Next templates below.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Sun") ]
    [LocalisableDefault(LocaleEnum.Fr, "domingo")     ]
    [LocalisableDefault(LocaleEnum.De, "dim")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "周日")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "週日")     ]
    [LocalisableDefault(LocaleEnum.Zh, "周日")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Chủ nhật")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "So")     ]
    public string? Sun_Short { get; protected set; }

    
    /// <summary>
    /// Relative-day word. The ZhHans, ZhHant and Zh strings are identical here, so only the locale
    /// key tells those entries apart.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Today") ]
    [LocalisableDefault(LocaleEnum.Fr, "Hoy")     ]
    [LocalisableDefault(LocaleEnum.De, "Aujourd’hui")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "今天")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "今天")     ]
    [LocalisableDefault(LocaleEnum.Zh, "今天")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Hôm nay")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Heute")     ]
    public string? Today { get; protected set; }
    
    /// <summary>
    /// Same eight-locale layout as Today. Its values are plain text and need no argument.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Yesterday") ]
    [LocalisableDefault(LocaleEnum.Fr, "Ayer")     ]
    [LocalisableDefault(LocaleEnum.De, "Hier")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "昨天")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "昨天")     ]
    [LocalisableDefault(LocaleEnum.Zh, "昨天")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Hôm qua")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Gestern")     ]
    
    public string? Yesterday { get; protected set; }
    
    /// <summary>
    /// Last of the three relative-day words. Like Today and Yesterday, it has no placeholder.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Tomorrow") ]
    [LocalisableDefault(LocaleEnum.Fr, "mañana")     ]
    [LocalisableDefault(LocaleEnum.De, "demain")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "明天")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "明天")     ]
    [LocalisableDefault(LocaleEnum.Zh, "明天")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Mai")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Morgen")     ]
    public string? Tomorrow { get; protected set; }

    /// <summary>
    /// Composite format template with a single {0} item. Formatted with "Fri", the EnGB default
    /// "Last {0}" gives "Last Fri". The Vi template "{0} ngoái" puts the argument first, and the
    /// Chinese ones have no space before it. The argument therefore has to go through formatting
    /// rather than be appended to the text.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Last {0}") ]
    [LocalisableDefault(LocaleEnum.Fr, "Últimos {0}")     ]
    [LocalisableDefault(LocaleEnum.De, "L'{0}")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "最后{0}")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "最後{0}")     ]
    [LocalisableDefault(LocaleEnum.Zh, "最后{0}")     ]
    [LocalisableDefault(LocaleEnum.Vi, "{0} ngoái")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Letzte {0}")     ]
    public string? Last { get; protected set; }
    
    /// <summary>
    /// Second one-placeholder template, used in the same way as Last. Formatted with "Sun", the
    /// EnGB default "This {0}" gives "This Sun". The ZhHans template "这{0}" with "周日" gives "这周日",
    /// with no space, because the template itself has none.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "This {0}") ]
    [LocalisableDefault(LocaleEnum.Fr, "Esta {0}")     ]
    [LocalisableDefault(LocaleEnum.De, "C'{0}")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "这{0}")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "這{0}")     ]
    [LocalisableDefault(LocaleEnum.Zh, "这{0}")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Điều này {0}")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Das {0}")     ]
    public string? Next { get; protected set; }
    
    /// <summary>
    /// Short month names start here, one property per month, from Jan_Short onward. Like the
    /// weekday names, they hold no placeholder.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Jan") ]
    [LocalisableDefault(LocaleEnum.Fr, "Ene")     ]
    [LocalisableDefault(LocaleEnum.De, "Jan")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "一月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "一月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "一月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Jan")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Jan")     ]
    public string? Jan_Short { get; protected set; }
    
    /// <summary>
    /// Values are stored exactly as written. The Chinese entries here use a digit before 月, while
    /// Jan_Short spells the number as a character.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Feb") ]
    [LocalisableDefault(LocaleEnum.Fr, "Feb")     ]
    [LocalisableDefault(LocaleEnum.De, "Fév")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "2月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "2月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "2月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Tháng Hai")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Feb")     ]
    public string? Feb_Short { get; protected set; }
   
    /// <summary>
    /// The CharmEnGb entry "Mär" contains a non-ASCII letter. Any storage or display of these
    /// strings must handle Unicode, as the Chinese and Vi entries throughout also require.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Mar") ]
    [LocalisableDefault(LocaleEnum.Fr, "Mar")     ]
    [LocalisableDefault(LocaleEnum.De, "Mar")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "三月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "三月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "三月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Mar")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Mär")     ]
    public string? Mar_Short { get; protected set; }
    
    [LocalisableDefault(LocaleEnum.EnGB, "Apr") ]
    [LocalisableDefault(LocaleEnum.Fr, "Abr")     ]
    [LocalisableDefault(LocaleEnum.De, "Avr")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "四月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "四月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "四月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Apr")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Apr")     ]
    public string? Apr_Short { get; protected set; }
    
    /// <summary>
    /// The Vi default "Tháng 5" mixes a word and a digit. It is kept as a single literal string,
    /// not built from a template.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "May") ]
    [LocalisableDefault(LocaleEnum.Fr, "May")     ]
    [LocalisableDefault(LocaleEnum.De, "Mai")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "五月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "五月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "五月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Tháng 5")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Mai")     ]
    public string? May_Short { get; protected set; }
    
    [LocalisableDefault(LocaleEnum.EnGB, "Jun") ]
    [LocalisableDefault(LocaleEnum.Fr, "Jun")     ]
    [LocalisableDefault(LocaleEnum.De, "Jui")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "六月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "六月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "六月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Jun")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Jun")     ]
    public string? Jun_Short { get; protected set; }
    
    /// <summary>
    /// Same eight-locale layout as the other months.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Jul") ]
    [LocalisableDefault(LocaleEnum.Fr, "Jul")     ]
    [LocalisableDefault(LocaleEnum.De, "Jui")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "七月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "七月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "七月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Tháng Bảy")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Jul")     ]
    public string? Jul_Short { get; protected set; }
    
    [LocalisableDefault(LocaleEnum.EnGB, "Aug") ]
    [LocalisableDefault(LocaleEnum.Fr, "Ago")     ]
    [LocalisableDefault(LocaleEnum.De, "Aoû")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "八月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "八月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "八月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Tháng tám")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Aug")     ]
    public string? Aug_Short { get; protected set; }
    
    [LocalisableDefault(LocaleEnum.EnGB, "Sep") ]
    [LocalisableDefault(LocaleEnum.Fr, "Sep")     ]
    [LocalisableDefault(LocaleEnum.De, "Sep")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "九月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "九月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "九月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Tháng chín")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Sep")     ]
    public string? Sep_Short { get; protected set; }
    
    /// <summary>
    /// The CharmEnGb value "Okt" differs from the EnGB "Oct" here. The Chinese entries are "10月",
    /// three characters long, compared with two for forms such as "九月".
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Oct") ]
    [LocalisableDefault(LocaleEnum.Fr, "Oct")     ]
    [LocalisableDefault(LocaleEnum.De, "Oct")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "10月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "10月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "10月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Tháng Mười")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Okt")     ]
    public string? Oct_Short { get; protected set; }
    
    /// <summary>
    /// The Chinese entries include a space before 月, so "11 月" is four characters long. Any width
    /// or text comparison sees that space.
    /// </summary>
    [LocalisableDefault(LocaleEnum.EnGB, "Nov") ]
    [LocalisableDefault(LocaleEnum.Fr, "Nov")     ]
    [LocalisableDefault(LocaleEnum.De, "Nov")     ]
    [LocalisableDefault(LocaleEnum.ZhHans, "11 月")     ]
    [LocalisableDefault(LocaleEnum.ZhHant, "11 月")     ]
    [LocalisableDefault(LocaleEnum.Zh, "11 月")     ]
    [LocalisableDefault(LocaleEnum.Vi, "Tháng Mười Một")     ]
    [LocalisableDefault(LocaleEnum.CharmEnGb, "Nov")     ]
    public string? Nov_Short { get; protected set; }
}

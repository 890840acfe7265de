/*
 * Supplies the library's shared localised strings: relative day words, a date format, error and
 * progress titles, button labels, short weekday and month names, and ordinal suffixes.
 */
namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface ICommonLocalisationProvider
{
    string Today { get; }
    string Tomorrow { get; }
    string Yesterday { get; }
    string Next { get; }
    string Last { get; }
    string Date_Format { get; }
    /// <summary>
    /// Abbreviated weekday names, declared Monday through Sunday.
    /// </summary>
    string Mon_Short { get; }
    string Tue_Short { get; }
    string Wed_Short { get; }
    string Thu_Short { get; }
    string Fri_Short { get; }
    string Sat_Short { get; }
    string Sun_Short { get; }
    string Error_Title { get; }
    string Error_Unknown { get; }
    string ValidationErrMsg { get; }
    string Progress_Title_Default { get; }
    string Yes { get; }
    string Ok { get; }
    string No { get; }
    /// <summary>
    /// Abbreviated month names, declared January through December.
    /// </summary>
    string Jan_Short { get; }
    string Feb_Short { get; }
    string Mar_Short { get; }
    string Apr_Short { get; }
    string May_Short { get; }
    string Jun_Short { get; }
    string Jul_Short { get; }
    string Aug_Short { get; }
    string Sep_Short { get; }
    string Oct_Short { get; }
    string Nov_Short { get; }
    string Dec_Short { get; }
    /// <summary>
    /// Suffixes as in 1st, 2nd, 3rd and 4th; this interface only supplies the text, and choosing
    /// between them is up to the caller.
    /// </summary>
    string OrdinalIndicator_st { get; }
    string OrdinalIndicator_nd { get; }
    string OrdinalIndicator_rd { get; }
    string OrdinalIndicator_th { get; }
}

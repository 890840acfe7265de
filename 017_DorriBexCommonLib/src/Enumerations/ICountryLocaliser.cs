/*
 * Display text for each CountryEnum member; the property names match the English constants in
 * Defaults.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public interface ICountryLocaliser
    {
        string Common_Enumeration_Country_Unknown { get; }
        string Common_Enumeration_Country_Australia { get; }
        string Common_Enumeration_Country_Canada { get; }
        string Common_Enumeration_Country_USA { get; }
    }
}

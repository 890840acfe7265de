/*
 * Display text for the three GenderEnum members, named like the constants in Defaults.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public interface IGenderLocaliser
    {
        string Common_Enumeration_Gender_Male { get; }
		string Common_Enumeration_Gender_Female { get; }
		string Common_Enumeration_Gender_UnSpecified { get; }
    }
}

/*
 * Display text for every SalutationEnum member. The ToDictionary and ToStringDictionary methods of
 * SalutationGuid and the GetDescription extensions read these properties; Unknown is read only by
 * GetDescription.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public interface ISalutationLocaliser
    {
        string Common_Enumeration_Salutation_Unknown { get; }
		string Common_Enumeration_Salutation_Mr { get; }
		string Common_Enumeration_Salutation_Mrs { get; }
		string Common_Enumeration_Salutation_Miss { get; }
		string Common_Enumeration_Salutation_Ms { get; }
		string Common_Enumeration_Salutation_Doctor { get; }
		string Common_Enumeration_Salutation_Judge { get; }
		string Common_Enumeration_Salutation_Priest { get; }
    }
}

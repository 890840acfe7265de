/*
 * Maps genders to localised names from an IGenderLocaliser, whether they are held as the
 * GenderGuid struct or as GenderEnum, and converts the enum into the struct. Each nullable
 * overload returns an empty string or null when no value is present, and otherwise delegates to
 * its non-nullable version. GenderGuid's static ToGuid(long/int) and GetDescription(long/int) cast
 * the number to GenderEnum and call into this class.
 */
namespace DorriBex.CommonLib.Enumerations
{
    public static class GenderExtensions
    {
        public static string GetDescription(this GenderGuid? guid, IGenderLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return GetDescription(guid.Value,localisationRepository);
        }


        public static string GetDescription
        (
            this GenderGuid      guid,
            IGenderLocaliser localisationRepository
        )
        {
            // Matching uses GenderGuid's ==, which compares the wrapped Guid, so any Guid other
            // than the three named ones yields an empty string.
            if (guid == GenderGuid.Male      ) return localisationRepository.Common_Enumeration_Gender_Male;
            if (guid == GenderGuid.Female    ) return localisationRepository.Common_Enumeration_Gender_Female;
            if (guid == GenderGuid.UnSpecified) return localisationRepository.Common_Enumeration_Gender_UnSpecified;

            return "";
        }

        public static string GetDescription(this GenderEnum? type, IGenderLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return GetDescription(type.Value,localisationRepository);
        }


        public static string GetDescription
        (
            this GenderEnum      type,
            IGenderLocaliser localisationRepository
        )
        {
            if (type == GenderEnum.Male      ) return localisationRepository.Common_Enumeration_Gender_Male;
            if (type == GenderEnum.Female    ) return localisationRepository.Common_Enumeration_Gender_Female;
            if (type == GenderEnum.UnSpecified) return localisationRepository.Common_Enumeration_Gender_UnSpecified;

            return "";
        }


        public static GenderGuid ToGuid(this GenderEnum type)
        {
            if (type == GenderEnum.Male      ) return GenderGuid.Male;
            if (type == GenderEnum.Female    ) return GenderGuid.Female;
            if (type == GenderEnum.UnSpecified) return GenderGuid.UnSpecified;

            // An unmatched enum value, such as an out-of-range number cast by
            // GenderGuid.ToGuid(int), becomes Male, which is the same default that
            // GenderGuid.Parse and Map use.
            return GenderGuid.Male;
        }


        public static GenderGuid? ToGuid(this GenderEnum? type)
        {
            if (!type.HasValue)
            {
                return null;
            }

            return  ToGuid(type.Value);
        }
    }

}

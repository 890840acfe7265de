/*
 * Turns detection-state values, either the guid-backed DetectionStateGuid or the
 * DetectionStateEnum, into localised display text read from an IDetectionStateLocaliser, and
 * converts the enum into the guid type. Each nullable overload handles a missing value itself and
 * otherwise hands the underlying value to its non-nullable twin. The non-nullable methods test the
 * seven states in a fixed order, and the first match wins. The two kinds of method fall back
 * differently: GetDescription returns an empty string for a value it does not recognise, while
 * ToGuid returns Unknown.
 */
using DorriBex.CommonLib.Interfaces;

// ReSharper disable once CheckNamespace
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    /// <summary>
    /// Extensions methods for the immutable <see cref="DetectionStateGuid"/> and <see cref="DetectionStateEnum"/> object.
    /// </summary>
    public static class DetectionStateExtensions
    {
        /// <summary>
        /// With no value this returns an empty string before the localiser is read, so a null
        /// localiser does no harm on this path.
        /// </summary>
        public static string GetDescription(this DetectionStateGuid? guid, IDetectionStateLocaliser localisationRepository)
        {
            if (!guid.HasValue)
            {
                return "";
            }

            return guid.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// The localiser is read only for the state that matches, so it must be non-null whenever
        /// the guid equals one of the seven states.
        /// </summary>
        public static string GetDescription(this DetectionStateGuid guid, IDetectionStateLocaliser localisationRepository)
        {
            if (guid == DetectionStateGuid.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_Unknown;
            }
            else if (guid == DetectionStateGuid.UserOff)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_UserOff;
            }
            else if (guid == DetectionStateGuid.UserManual)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_UserManual;
            }
            else if (guid == DetectionStateGuid.UserAuto)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_UserAuto;
            }
            else if (guid == DetectionStateGuid.SystemOff)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_SystemOff;
            }
            else if (guid == DetectionStateGuid.SystemManual)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_SystemManual;
            }
            else if (guid == DetectionStateGuid.SystemAuto)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_SystemAuto;
            }
            else
            {
                // A guid equal to none of the seven, such as one built from an arbitrary Guid,
                // gets an empty string and not the Unknown text.
                return "";
            }
        }

        /// <summary>
        /// No value gives an empty string, the same as the nullable guid overload.
        /// </summary>
        public static string GetDescription(this DetectionStateEnum? type, IDetectionStateLocaliser localisationRepository)
        {
            if (!type.HasValue)
            {
                return "";
            }

            return type.Value.GetDescription(localisationRepository);
        }

        /// <summary>
        /// This chain mirrors the guid overload branch for branch, so adding a state means
        /// extending both chains and ToGuid.
        /// </summary>
        public static string GetDescription(this DetectionStateEnum type, IDetectionStateLocaliser localisationRepository)
        {
            if (type == DetectionStateEnum.Unknown)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_Unknown;
            }
            else if (type == DetectionStateEnum.UserOff)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_UserOff;
            }
            else if (type == DetectionStateEnum.UserManual)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_UserManual;
            }
            else if (type == DetectionStateEnum.UserAuto)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_UserAuto;
            }
            else if (type == DetectionStateEnum.SystemOff)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_SystemOff;
            }
            else if (type == DetectionStateEnum.SystemManual)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_SystemManual;
            }
            else if (type == DetectionStateEnum.SystemAuto)
            {
                return localisationRepository.Mobile_Enumeration_DetectionState_SystemAuto;
            }
            else
            {
                // An enum value that names no member lands here, for example an integer cast to
                // the enum.
                return "";
            }
        }

        /// <summary>
        /// Converts a <see cref="DetectionStateEnum"/> object to the equivalent <see cref="DetectionStateGuid"/> object.
        /// If no valid conversion can be made, the Unknown <see cref="DetectionStateGuid"/> object can be used as a default value.
        /// </summary>
        /// <param name="type">The <see cref="DetectionStateEnum"/> object to convert.</param>
        /// <returns>A <see cref="DetectionStateGuid"/> object.</returns>
        public static DetectionStateGuid ToGuid(this DetectionStateEnum type)
        {
            // The enum-to-guid pairs here must match the description chains above; otherwise the
            // same state would read differently through each path.
            if (type == DetectionStateEnum.Unknown)
            {
                return DetectionStateGuid.Unknown;
            }
            else if (type == DetectionStateEnum.UserOff)
            {
                return DetectionStateGuid.UserOff;
            }
            else if (type == DetectionStateEnum.UserManual)
            {
                return DetectionStateGuid.UserManual;
            }
            else if (type == DetectionStateEnum.UserAuto)
            {
                return DetectionStateGuid.UserAuto;
            }
            else if (type == DetectionStateEnum.SystemOff)
            {
                return DetectionStateGuid.SystemOff;
            }
            else if (type == DetectionStateEnum.SystemManual)
            {
                return DetectionStateGuid.SystemManual;
            }
            else if (type == DetectionStateEnum.SystemAuto)
            {
                return DetectionStateGuid.SystemAuto;
            }
            else
            {
                // The fallback here is Unknown, not an empty value. So for an enum value that
                // names no member, GetDescription returns an empty string, while
                // ToGuid().GetDescription returns the Unknown text.
                return DetectionStateGuid.Unknown;
            }
        }

        /// <summary>
        /// Converts a <see cref="DetectionStateEnum"/>? object to the equivalent <see cref="DetectionStateGuid"/>? object.
        /// If no valid conversion can be made, the Unknown <see cref="DetectionStateGuid"/> object can be used as a default value.
        /// </summary>
        /// <param name="type">The <see cref="DetectionStateEnum"/>? object to convert.</param>
        /// <returns>A <see cref="DetectionStateGuid"/>? object.</returns>
        public static DetectionStateGuid? ToGuid(this DetectionStateEnum? type)
        {
            // A missing value stays null and does not become Unknown.
            if (!type.HasValue)
            {
                return null;
            }

            return type.Value.ToGuid();
        }
    }
}

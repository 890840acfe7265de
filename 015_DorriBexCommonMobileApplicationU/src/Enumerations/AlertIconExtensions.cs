
// ReSharper disable once CheckNamespace
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    /// <summary>
    /// Turns alert icon values, either the Guid-backed AlertIconGuid struct or AlertIconEnum, into
    /// localised display text read from an IAlertIconLocaliser. It also converts an enum value into
    /// its matching AlertIconGuid. Each nullable overload handles null itself and otherwise
    /// delegates to the non-nullable overload of the same name. Values outside the nine listed
    /// icons fall through to an empty description or, for ToGuid, to AlertIconGuid.Unknown.
    /// </summary>
    public static class AlertIconExtensions
    {
        #region ToDescription
        /// <summary>
        /// Null gives an empty string and the localiser is not used; any other value goes to the
        /// AlertIconGuid overload below.
        /// </summary>
        public static string GetDescription(this AlertIconGuid? guid, IAlertIconLocaliser localisationRepository)
        {
            if (guid == null)
            {
                return "";
            }
            return guid.Value.GetDescription(localisationRepository);
        }
        
        /// <summary>
        /// Matches through the struct's == operator, which compares only the wrapped Guid. A value
        /// built from a Guid outside the nine constants therefore returns an empty string rather
        /// than the Unknown text, while Unknown itself gets its own localised text.
        /// </summary>
        public static string GetDescription(this AlertIconGuid guid, IAlertIconLocaliser localisationRepository)
        {
            if (guid == AlertIconGuid.Unknown)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Unknown;
            if (guid == AlertIconGuid.Info)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Info;
            if (guid == AlertIconGuid.Tick)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Tick;
            if (guid == AlertIconGuid.Warning)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Warning;
            if (guid == AlertIconGuid.ParkingMeter)
                return localisationRepository.Mobile_Enumeration_AlertIcon_ParkingMeter;
            if (guid == AlertIconGuid.Parking)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Parking;
            if (guid == AlertIconGuid.Payment)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Payment;
            if (guid == AlertIconGuid.Settings)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Settings;
            if (guid == AlertIconGuid.Permit)
                return localisationRepository.Mobile_Enumeration_AlertIcon_Permit;
            return "";
        }

        /// <summary>
        /// Same null handling as the Guid overload: null gives an empty string, and otherwise the
        /// enum switch below decides.
        /// </summary>
        public static string GetDescription(this AlertIconEnum? type, IAlertIconLocaliser localisationRepository)
        {
            if (type == null)
            {
                return "";
            }
            return type.Value.GetDescription(localisationRepository);
        }
        
        /// <summary>
        /// A numeric cast that names no member reaches the default case and gives an empty string.
        /// AlertIconGuid.GetDescription(long) makes such casts.
        /// </summary>
        public static string GetDescription(this AlertIconEnum type, IAlertIconLocaliser localisationRepository)
        {
            switch (type)
            {
                case AlertIconEnum.Unknown: return localisationRepository.Mobile_Enumeration_AlertIcon_Unknown;
                case AlertIconEnum.Info: return localisationRepository.Mobile_Enumeration_AlertIcon_Info;
                case AlertIconEnum.Tick: return localisationRepository.Mobile_Enumeration_AlertIcon_Tick;
                case AlertIconEnum.Warning: return localisationRepository.Mobile_Enumeration_AlertIcon_Warning;
                case AlertIconEnum.ParkingMeter: return localisationRepository.Mobile_Enumeration_AlertIcon_ParkingMeter;
                case AlertIconEnum.Parking: return localisationRepository.Mobile_Enumeration_AlertIcon_Parking;
                case AlertIconEnum.Payment: return localisationRepository.Mobile_Enumeration_AlertIcon_Payment;
                case AlertIconEnum.Settings: return localisationRepository.Mobile_Enumeration_AlertIcon_Settings;
                case AlertIconEnum.Permit: return localisationRepository.Mobile_Enumeration_AlertIcon_Permit;
                default: return "";
            }
        }
        #endregion ToDescription

        #region ToGuid
        /// <summary>
        /// Pairs each enum member with the static instance of the same name. Any other numeric
        /// value becomes AlertIconGuid.Unknown, so the result is always one of the nine constants.
        /// </summary>
        public static AlertIconGuid ToGuid(this AlertIconEnum type)
        {
            switch (type)
            {
                case AlertIconEnum.Unknown:     return AlertIconGuid.Unknown;
                case AlertIconEnum.Info:        return AlertIconGuid.Info;
                case AlertIconEnum.Tick:        return AlertIconGuid.Tick;
                case AlertIconEnum.Warning:     return AlertIconGuid.Warning;
                case AlertIconEnum.ParkingMeter:  return AlertIconGuid.ParkingMeter;
                case AlertIconEnum.Parking:     return AlertIconGuid.Parking;
                case AlertIconEnum.Payment:     return AlertIconGuid.Payment;
                case AlertIconEnum.Settings:    return AlertIconGuid.Settings;
                case AlertIconEnum.Permit:      return AlertIconGuid.Permit;
                default:                        return AlertIconGuid.Unknown;
            }

        }

        /// <summary>
        /// Keeps null as null instead of turning it into Unknown, so callers can still tell an
        /// absent icon from an unknown one.
        /// </summary>
        public static AlertIconGuid? ToGuid(this AlertIconEnum? type)
        {
            if (type == null)
            {
                return null;
            }
            return type.Value.ToGuid();
        }
        #endregion ToGuid
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;
using Newtonsoft.Json;
using System.ComponentModel;

namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	[TypeConverter(typeof(GuidTypedTypeConverter<DetectionStateGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<DetectionStateGuid>))]
	public struct DetectionStateGuid : IGuidTyped
	{
		private Guid _guid;

        private static List<DetectionStateGuid> _guids = new List<DetectionStateGuid>();        
        public static List<DetectionStateGuid> Guids
        {
            get { return new List<DetectionStateGuid>(_guids); }
        }

        private static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000");
		private static readonly Guid _guid_UserOff = new Guid("805036B2-016D-4F05-96EE-6A6AFCFBC788");
		private static readonly Guid _guid_UserManual = new Guid("EF17E4E6-EB20-418F-B24D-60E5BDB87BE8");
		private static readonly Guid _guid_UserAuto = new Guid("0711FBB4-3927-4E32-9B0A-FFDE2A742DEF");
		private static readonly Guid _guid_SystemOff = new Guid("CEED182F-85BC-4A50-9927-39E27714FD22");
		private static readonly Guid _guid_SystemManual = new Guid("395652C6-2049-4B66-BAFB-964CCDD708C4");
		private static readonly Guid _guid_SystemAuto = new Guid("322D08F0-4AD7-4C3D-BCAA-F03A2D016110");
		
		public static readonly DetectionStateGuid Unknown = new DetectionStateGuid(DetectionStateEnum.Unknown);
		public static readonly DetectionStateGuid UserOff = new DetectionStateGuid(DetectionStateEnum.UserOff);
		public static readonly DetectionStateGuid UserManual = new DetectionStateGuid(DetectionStateEnum.UserManual);
		public static readonly DetectionStateGuid UserAuto = new DetectionStateGuid(DetectionStateEnum.UserAuto);
		public static readonly DetectionStateGuid SystemOff = new DetectionStateGuid(DetectionStateEnum.SystemOff);
		public static readonly DetectionStateGuid SystemManual = new DetectionStateGuid(DetectionStateEnum.SystemManual);
		public static readonly DetectionStateGuid SystemAuto = new DetectionStateGuid(DetectionStateEnum.SystemAuto);
		
        static DetectionStateGuid()
        {
            _guids.Add(UserOff);
            _guids.Add(UserManual);
            _guids.Add(UserAuto);
            _guids.Add(SystemOff);
            _guids.Add(SystemManual);
            _guids.Add(SystemAuto);
        }
    
        public DetectionStateGuid(Guid guid)
		{
			_guid = guid;
			
		}

        public DetectionStateGuid(DetectionStateEnum enumValue)
		{
			_guid = Map(enumValue);
		}

        public DetectionStateGuid(string stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        
        /// <summary>
        /// Creates an instance from a base-64 URI safe shortId
        /// </summary>
        public static DetectionStateGuid FromShortId(string shortId)
        {
            var guid = CommonLib.Extensions.GuidExtensions.FromShortId(shortId);
            return new DetectionStateGuid(guid);                
        }

        public static implicit operator DetectionStateGuid(string guidString)
        {
            return new DetectionStateGuid(guidString);
        }

        public static implicit operator DetectionStateEnum?(DetectionStateGuid? detectionStateGuid)
        {
            return detectionStateGuid == null ? 
				null : 
				(DetectionStateEnum?)Map(detectionStateGuid.Value._guid);
        }


        public static implicit operator DetectionStateEnum(DetectionStateGuid detectionStateGuid)
        {
            return Map(detectionStateGuid._guid);
        }

        public static bool operator ==(DetectionStateGuid value1, DetectionStateGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(DetectionStateGuid value1, DetectionStateGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public bool Equals(DetectionStateGuid other)
        {
            return _guid.Equals(other._guid);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (obj is Guid)
            {
                var guid = (Guid)obj;
                return guid == _guid;
            }

            if (obj.GetType() != GetType()) return false;
            return Equals((DetectionStateGuid)obj);
        }

        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        public bool Bind(string value)
        {
            Guid guid;
            if (Guid.TryParse(value, out guid))
            {
                _guid = guid;
                return true;
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            return _guid.ToString();
        }

        public string ToString(string format)
        {
            return _guid.ToString(format);
        }

        public Guid ToGuid()
        {
            return _guid;
        }

        public long? ToLong()
        {
            return (long?)ToEnum();
        }

	public int ToInt()
        {
            return (int)(long)ToEnum();
        }

        public DetectionStateEnum ToEnum()
        {
            return Map(_guid);
        }

#if !SILVERLIGHT
        public static DetectionStateGuid ParseExact(string input, string format)
		{
			return new DetectionStateGuid(Guid.ParseExact(input, format));
		}

        public static bool TryParse(string input, out DetectionStateGuid result)
        {
            Guid guid;
            var success = Guid.TryParse(input, out guid);
            if (!success)
            {
                result = Unknown;
                return false;
            }

            result = new DetectionStateGuid(guid);
            return true;
        }

        public static bool TryParseExact(string input, string format, out DetectionStateGuid result)
        {
            Guid guid;
            var success = Guid.TryParseExact(input, format, out guid);
            if (!success)
            {
                result = Unknown;
                return false;
            }

            result = new DetectionStateGuid(guid);
            return true;
        }
#endif


	
		public static DetectionStateGuid ToGuid(long value)
		{
		    return ((DetectionStateEnum)value).ToGuid();
		}

		public static DetectionStateGuid ToGuid(int value)
		{
		    return ((DetectionStateEnum)(long)value).ToGuid();
		}



        ///<summary>
        /// Returns an string value that is both URL safe and shorter than using ToString
        ///</summary>
		public string ToShortId()
		{
			return CommonLib.Extensions.GuidExtensions.ToShortId(_guid);
		}


	
		public static DetectionStateGuid? ToGuid(long? value)
		{
		    return value == null ? null : (DetectionStateGuid?)((DetectionStateEnum)value.Value).ToGuid();
		}

		public static DetectionStateGuid? ToGuid(int? value)
		{
		    return value == null ? null : (DetectionStateGuid?)((DetectionStateEnum)(long)value.Value).ToGuid();
		}



		public static DetectionStateEnum ToEnum(long value)
		{
		    return (DetectionStateEnum)value;
		}

		public static DetectionStateEnum ToEnum(int value)
		{
		    return (DetectionStateEnum)(long)value;
		}

		public static DetectionStateEnum? ToEnum(long? value)
		{
		    return value == null ? null : (DetectionStateEnum?)value.Value;
		}

		public static DetectionStateEnum? ToEnum(int? value)
		{
		    return value == null ? null : (DetectionStateEnum?)(long)value.Value;
		}


        public static DetectionStateGuid Parse(string value)
        {
            Guid guid;
            if (Guid.TryParse(value, out guid)) 
            {
                if (guid == Unknown.ToGuid())
                    return Unknown;
                    
                if (guid == UserOff.ToGuid())
                    return UserOff;
                    
                if (guid == UserManual.ToGuid())
                    return UserManual;
                    
                if (guid == UserAuto.ToGuid())
                    return UserAuto;
                    
                if (guid == SystemOff.ToGuid())
                    return SystemOff;
                    
                if (guid == SystemManual.ToGuid())
                    return SystemManual;
                    
                if (guid == SystemAuto.ToGuid())
                    return SystemAuto;
                    
                return Unknown;
            }

            long number;
            if (long.TryParse(value, out number))
            {
                if (number == 0)
                    return Unknown;
                 
                if (number == 1)
                    return UserOff;
                 
                if (number == 2)
                    return UserManual;
                 
                if (number == 3)
                    return UserAuto;
                 
                if (number == 4)
                    return SystemOff;
                 
                if (number == 5)
                    return SystemManual;
                 
                if (number == 6)
                    return SystemAuto;
                 
                return Unknown;
            }
                        
			if (string.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0)
                return Unknown;

			if (string.Compare(value, "UserOff", StringComparison.OrdinalIgnoreCase) == 0)
                return UserOff;

			if (string.Compare(value, "UserManual", StringComparison.OrdinalIgnoreCase) == 0)
                return UserManual;

			if (string.Compare(value, "UserAuto", StringComparison.OrdinalIgnoreCase) == 0)
                return UserAuto;

			if (string.Compare(value, "SystemOff", StringComparison.OrdinalIgnoreCase) == 0)
                return SystemOff;

			if (string.Compare(value, "SystemManual", StringComparison.OrdinalIgnoreCase) == 0)
                return SystemManual;

			if (string.Compare(value, "SystemAuto", StringComparison.OrdinalIgnoreCase) == 0)
                return SystemAuto;

            return Unknown;
        }

        private static DetectionStateEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Unknown)
                return DetectionStateEnum.Unknown;
                
            if (guidValue == _guid_UserOff)
                return DetectionStateEnum.UserOff;
                
            if (guidValue == _guid_UserManual)
                return DetectionStateEnum.UserManual;
                
            if (guidValue == _guid_UserAuto)
                return DetectionStateEnum.UserAuto;
                
            if (guidValue == _guid_SystemOff)
                return DetectionStateEnum.SystemOff;
                
            if (guidValue == _guid_SystemManual)
                return DetectionStateEnum.SystemManual;
                
            if (guidValue == _guid_SystemAuto)
                return DetectionStateEnum.SystemAuto;
                
            return DetectionStateEnum.Unknown;
       }
        
        private static Guid Map(DetectionStateEnum detectionStateEnum)
        {
            if ((long)detectionStateEnum == 0)
                return _guid_Unknown;
                
            if (detectionStateEnum == DetectionStateEnum.UserOff)
                return _guid_UserOff;
                
            if (detectionStateEnum == DetectionStateEnum.UserManual)
                return _guid_UserManual;
                
            if (detectionStateEnum == DetectionStateEnum.UserAuto)
                return _guid_UserAuto;
                
            if (detectionStateEnum == DetectionStateEnum.SystemOff)
                return _guid_SystemOff;
                
            if (detectionStateEnum == DetectionStateEnum.SystemManual)
                return _guid_SystemManual;
                
            if (detectionStateEnum == DetectionStateEnum.SystemAuto)
                return _guid_SystemAuto;
                
            return _guid_Unknown;
      }
        
        public static List<DetectionStateEnum> ToList()
        {
            return new List<DetectionStateEnum>() 
            { 
                
                DetectionStateEnum.UserOff,
                    
                DetectionStateEnum.UserManual,
                    
                DetectionStateEnum.UserAuto,
                    
                DetectionStateEnum.SystemOff,
                    
                DetectionStateEnum.SystemManual,
                    
                DetectionStateEnum.SystemAuto                
            };
        }

        public static Dictionary<DetectionStateGuid, string> ToDictionary(IDetectionStateLocaliser localisationRepository)
		{
			var dict = new Dictionary<DetectionStateGuid, string>();
			
            dict.Add(UserOff, localisationRepository.Mobile_Enumeration_DetectionState_UserOff);          
            dict.Add(UserManual, localisationRepository.Mobile_Enumeration_DetectionState_UserManual);          
            dict.Add(UserAuto, localisationRepository.Mobile_Enumeration_DetectionState_UserAuto);          
            dict.Add(SystemOff, localisationRepository.Mobile_Enumeration_DetectionState_SystemOff);          
            dict.Add(SystemManual, localisationRepository.Mobile_Enumeration_DetectionState_SystemManual);          
            dict.Add(SystemAuto, localisationRepository.Mobile_Enumeration_DetectionState_SystemAuto);          
			
			return dict;
		}

        public static Dictionary<string, string> ToStringDictionary(IDetectionStateLocaliser localisationRepository)
		{
			var dict = new Dictionary<string, string>();
			
            dict.Add(UserOff.ToString(), localisationRepository.Mobile_Enumeration_DetectionState_UserOff);          
            dict.Add(UserManual.ToString(), localisationRepository.Mobile_Enumeration_DetectionState_UserManual);          
            dict.Add(UserAuto.ToString(), localisationRepository.Mobile_Enumeration_DetectionState_UserAuto);          
            dict.Add(SystemOff.ToString(), localisationRepository.Mobile_Enumeration_DetectionState_SystemOff);          
            dict.Add(SystemManual.ToString(), localisationRepository.Mobile_Enumeration_DetectionState_SystemManual);          
            dict.Add(SystemAuto.ToString(), localisationRepository.Mobile_Enumeration_DetectionState_SystemAuto);          
			
			return dict;
		}
    
		public static string GetDescription (long value, IDetectionStateLocaliser localisationRepository) 
		{
			return ((DetectionStateEnum)value).GetDescription(localisationRepository);
		}

		public static string GetDescription (int value, IDetectionStateLocaliser localisationRepository) 
		{
			return ((DetectionStateEnum)(long)value).GetDescription(localisationRepository);
		}
    

    }
}

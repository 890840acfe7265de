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
	[TypeConverter(typeof(GuidTypedTypeConverter<AlertObjectTypeGuid>))]
	[JsonConverter(typeof(GuidTypedJsonConverter<AlertObjectTypeGuid>))]
	public struct AlertObjectTypeGuid : IGuidTyped
	{
		private Guid _guid;

        private static List<AlertObjectTypeGuid> _guids = new List<AlertObjectTypeGuid>();        
        public static List<AlertObjectTypeGuid> Guids
        {
            get { return new List<AlertObjectTypeGuid>(_guids); }
        }

        private static readonly Guid _guid_Unknown = new Guid("00000000-0000-0000-0000-000000000000");
		private static readonly Guid _guid_Session = new Guid("7253116D-B0D9-4126-9BE7-7DB5813E8ED8");
		private static readonly Guid _guid_Card = new Guid("A0A62BA0-22A8-4553-9DA5-902F5E018788");
		private static readonly Guid _guid_Permit = new Guid("92685EAB-9372-44A3-83AB-C56657BF7C66");
		private static readonly Guid _guid_Booking = new Guid("4625D6CB-5190-4643-AF84-16A0F7A93B7E");
		
		public static readonly AlertObjectTypeGuid Unknown = new AlertObjectTypeGuid(AlertObjectTypeEnum.Unknown);
		public static readonly AlertObjectTypeGuid Session = new AlertObjectTypeGuid(AlertObjectTypeEnum.Session);
		public static readonly AlertObjectTypeGuid Card = new AlertObjectTypeGuid(AlertObjectTypeEnum.Card);
		public static readonly AlertObjectTypeGuid Permit = new AlertObjectTypeGuid(AlertObjectTypeEnum.Permit);
		public static readonly AlertObjectTypeGuid Booking = new AlertObjectTypeGuid(AlertObjectTypeEnum.Booking);
		
        static AlertObjectTypeGuid()
        {
            _guids.Add(Session);
            _guids.Add(Card);
            _guids.Add(Permit);
            _guids.Add(Booking);
        }
    
        public AlertObjectTypeGuid(Guid guid)
		{
			_guid = guid;
			
		}

        public AlertObjectTypeGuid(AlertObjectTypeEnum enumValue)
		{
			_guid = Map(enumValue);
		}

        public AlertObjectTypeGuid(string stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        
        /// <summary>
        /// Creates an instance from a base-64 URI safe shortId
        /// </summary>
        public static AlertObjectTypeGuid FromShortId(string shortId)
        {
            var guid = CommonLib.Extensions.GuidExtensions.FromShortId(shortId);
            return new AlertObjectTypeGuid(guid);                
        }

        public static implicit operator AlertObjectTypeGuid(string guidString)
        {
            return new AlertObjectTypeGuid(guidString);
        }

        public static implicit operator AlertObjectTypeEnum?(AlertObjectTypeGuid? alertObjectTypeGuid)
        {
            return alertObjectTypeGuid == null ? 
				null : 
				(AlertObjectTypeEnum?)Map(alertObjectTypeGuid.Value._guid);
        }


        public static implicit operator AlertObjectTypeEnum(AlertObjectTypeGuid alertObjectTypeGuid)
        {
            return Map(alertObjectTypeGuid._guid);
        }

        public static bool operator ==(AlertObjectTypeGuid value1, AlertObjectTypeGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(AlertObjectTypeGuid value1, AlertObjectTypeGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public bool Equals(AlertObjectTypeGuid other)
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
            return Equals((AlertObjectTypeGuid)obj);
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

        public AlertObjectTypeEnum ToEnum()
        {
            return Map(_guid);
        }

#if !SILVERLIGHT
        public static AlertObjectTypeGuid ParseExact(string input, string format)
		{
			return new AlertObjectTypeGuid(Guid.ParseExact(input, format));
		}

        public static bool TryParse(string input, out AlertObjectTypeGuid result)
        {
            Guid guid;
            var success = Guid.TryParse(input, out guid);
            if (!success)
            {
                result = Unknown;
                return false;
            }

            result = new AlertObjectTypeGuid(guid);
            return true;
        }

        public static bool TryParseExact(string input, string format, out AlertObjectTypeGuid result)
        {
            Guid guid;
            var success = Guid.TryParseExact(input, format, out guid);
            if (!success)
            {
                result = Unknown;
                return false;
            }

            result = new AlertObjectTypeGuid(guid);
            return true;
        }
#endif


	
		public static AlertObjectTypeGuid ToGuid(long value)
		{
		    return ((AlertObjectTypeEnum)value).ToGuid();
		}

		public static AlertObjectTypeGuid ToGuid(int value)
		{
		    return ((AlertObjectTypeEnum)(long)value).ToGuid();
		}



        ///<summary>
        /// Returns an string value that is both URL safe and shorter than using ToString
        ///</summary>
		public string ToShortId()
		{
			return CommonLib.Extensions.GuidExtensions.ToShortId(_guid);
		}


	
		public static AlertObjectTypeGuid? ToGuid(long? value)
		{
		    return value == null ? null : (AlertObjectTypeGuid?)((AlertObjectTypeEnum)value.Value).ToGuid();
		}

		public static AlertObjectTypeGuid? ToGuid(int? value)
		{
		    return value == null ? null : (AlertObjectTypeGuid?)((AlertObjectTypeEnum)(long)value.Value).ToGuid();
		}



		public static AlertObjectTypeEnum ToEnum(long value)
		{
		    return (AlertObjectTypeEnum)value;
		}

		public static AlertObjectTypeEnum ToEnum(int value)
		{
		    return (AlertObjectTypeEnum)(long)value;
		}

		public static AlertObjectTypeEnum? ToEnum(long? value)
		{
		    return value == null ? null : (AlertObjectTypeEnum?)value.Value;
		}

		public static AlertObjectTypeEnum? ToEnum(int? value)
		{
		    return value == null ? null : (AlertObjectTypeEnum?)(long)value.Value;
		}


        public static AlertObjectTypeGuid Parse(string value)
        {
            Guid guid;
            if (Guid.TryParse(value, out guid)) 
            {
                if (guid == Unknown.ToGuid())
                    return Unknown;
                    
                if (guid == Session.ToGuid())
                    return Session;
                    
                if (guid == Card.ToGuid())
                    return Card;
                    
                if (guid == Permit.ToGuid())
                    return Permit;
                    
                if (guid == Booking.ToGuid())
                    return Booking;
                    
                return Unknown;
            }

            long number;
            if (long.TryParse(value, out number))
            {
                if (number == 0)
                    return Unknown;
                 
                if (number == 1)
                    return Session;
                 
                if (number == 2)
                    return Card;
                 
                if (number == 3)
                    return Permit;
                 
                if (number == 4)
                    return Booking;
                 
                return Unknown;
            }
                        
			if (string.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0)
                return Unknown;

			if (string.Compare(value, "Session", StringComparison.OrdinalIgnoreCase) == 0)
                return Session;

			if (string.Compare(value, "Card", StringComparison.OrdinalIgnoreCase) == 0)
                return Card;

			if (string.Compare(value, "Permit", StringComparison.OrdinalIgnoreCase) == 0)
                return Permit;

			if (string.Compare(value, "Booking", StringComparison.OrdinalIgnoreCase) == 0)
                return Booking;

            return Unknown;
        }

        private static AlertObjectTypeEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Unknown)
                return AlertObjectTypeEnum.Unknown;
                
            if (guidValue == _guid_Session)
                return AlertObjectTypeEnum.Session;
                
            if (guidValue == _guid_Card)
                return AlertObjectTypeEnum.Card;
                
            if (guidValue == _guid_Permit)
                return AlertObjectTypeEnum.Permit;
                
            if (guidValue == _guid_Booking)
                return AlertObjectTypeEnum.Booking;
                
            return AlertObjectTypeEnum.Unknown;
       }
        
        private static Guid Map(AlertObjectTypeEnum alertObjectTypeEnum)
        {
            if ((long)alertObjectTypeEnum == 0)
                return _guid_Unknown;
                
            if (alertObjectTypeEnum == AlertObjectTypeEnum.Session)
                return _guid_Session;
                
            if (alertObjectTypeEnum == AlertObjectTypeEnum.Card)
                return _guid_Card;
                
            if (alertObjectTypeEnum == AlertObjectTypeEnum.Permit)
                return _guid_Permit;
                
            if (alertObjectTypeEnum == AlertObjectTypeEnum.Booking)
                return _guid_Booking;
                
            return _guid_Unknown;
      }
        
        public static List<AlertObjectTypeEnum> ToList()
        {
            return new List<AlertObjectTypeEnum>() 
            { 
                
                AlertObjectTypeEnum.Session,
                    
                AlertObjectTypeEnum.Card,
                    
                AlertObjectTypeEnum.Permit,
                    
                AlertObjectTypeEnum.Booking                
            };
        }

        public static Dictionary<AlertObjectTypeGuid, string> ToDictionary(IAlertObjectTypeLocaliser localisationRepository)
		{
			var dict = new Dictionary<AlertObjectTypeGuid, string>();
			
            dict.Add(Session, localisationRepository.Mobile_Enumeration_AlertObjectType_Session);          
            dict.Add(Card, localisationRepository.Mobile_Enumeration_AlertObjectType_Card);          
            dict.Add(Permit, localisationRepository.Mobile_Enumeration_AlertObjectType_Permit);          
            dict.Add(Booking, localisationRepository.Mobile_Enumeration_AlertObjectType_Booking);          
			
			return dict;
		}

        public static Dictionary<string, string> ToStringDictionary(IAlertObjectTypeLocaliser localisationRepository)
		{
			var dict = new Dictionary<string, string>();
			
            dict.Add(Session.ToString(), localisationRepository.Mobile_Enumeration_AlertObjectType_Session);          
            dict.Add(Card.ToString(), localisationRepository.Mobile_Enumeration_AlertObjectType_Card);          
            dict.Add(Permit.ToString(), localisationRepository.Mobile_Enumeration_AlertObjectType_Permit);          
            dict.Add(Booking.ToString(), localisationRepository.Mobile_Enumeration_AlertObjectType_Booking);          
			
			return dict;
		}
    
		public static string GetDescription (long value, IAlertObjectTypeLocaliser localisationRepository) 
		{
			return ((AlertObjectTypeEnum)value).GetDescription(localisationRepository);
		}

		public static string GetDescription (int value, IAlertObjectTypeLocaliser localisationRepository) 
		{
			return ((AlertObjectTypeEnum)(long)value).GetDescription(localisationRepository);
		}
    

    }


    public static class AlertObjectTypeExtensions
    {
        public static string GetDescription(this AlertObjectTypeGuid? guid, IAlertObjectTypeLocaliser localisationRepository)
        {
            return guid == null ? "" : guid.Value.GetDescription(localisationRepository);        
        }
    
        public static string GetDescription(this AlertObjectTypeGuid guid, IAlertObjectTypeLocaliser localisationRepository)
        {
        
		if (guid == AlertObjectTypeGuid.Unknown)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Unknown;       
                
		if (guid == AlertObjectTypeGuid.Session)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Session;       
                
		if (guid == AlertObjectTypeGuid.Card)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Card;       
                
		if (guid == AlertObjectTypeGuid.Permit)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Permit;       
                
		if (guid == AlertObjectTypeGuid.Booking)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Booking;       
                
       return "";
        }




        public static string GetDescription(this AlertObjectTypeEnum? type, IAlertObjectTypeLocaliser localisationRepository)
        {
            return type == null ? "" : type.Value.GetDescription(localisationRepository);        
        }
    
        public static string GetDescription(this AlertObjectTypeEnum type, IAlertObjectTypeLocaliser localisationRepository)
        {
        
		if ((long)type == 0)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Unknown;       
                
		if (type == AlertObjectTypeEnum.Session)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Session;       
                
		if (type == AlertObjectTypeEnum.Card)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Card;       
                
		if (type == AlertObjectTypeEnum.Permit)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Permit;       
                
		if (type == AlertObjectTypeEnum.Booking)
            return localisationRepository.Mobile_Enumeration_AlertObjectType_Booking;       
                
       return "";
        }

        public static AlertObjectTypeGuid ToGuid(this AlertObjectTypeEnum type)
        {
            if ((long)type == 0)
                return AlertObjectTypeGuid.Unknown;

            if (type == AlertObjectTypeEnum.Session)
                return AlertObjectTypeGuid.Session;

            if (type == AlertObjectTypeEnum.Card)
                return AlertObjectTypeGuid.Card;

            if (type == AlertObjectTypeEnum.Permit)
                return AlertObjectTypeGuid.Permit;

            if (type == AlertObjectTypeEnum.Booking)
                return AlertObjectTypeGuid.Booking;

            return AlertObjectTypeGuid.Unknown;
        }

        public static AlertObjectTypeGuid? ToGuid(this AlertObjectTypeEnum? type)
        {
            return type == null ? null : (AlertObjectTypeGuid?)type.Value.ToGuid();
        }
    }


}

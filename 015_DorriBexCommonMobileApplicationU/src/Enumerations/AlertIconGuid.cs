/*
 * Wraps a Guid as a typed alert icon identifier that converts to and from AlertIconEnum, numbers,
 * member names and strings, and is serialised through the Guid-based type and JSON converters
 * named on the struct. Nine static instances, each built from an enum member, pair a fixed Guid
 * with that member. The two private Map methods translate between those Guids and enum members,
 * and the instance ToEnum, ToInt, ToLong and the implicit enum conversions all go through them.
 * Equality and hashing use only the wrapped Guid. Guids, ToList and the two dictionaries list the
 * eight icons other than Unknown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using DorriBex.CommonLib.Extensions;
using DorriBex.CommonLib.Interfaces;
using DorriBex.CommonLib.Serialization;
using DorriBex.CommonLib.TypeConverters;

// ReSharper disable once CheckNamespace
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    [TypeConverter(typeof(GuidTypedTypeConverter<AlertIconGuid>))]
    [JsonConverter(typeof(GuidTypedJsonConverter<AlertIconGuid>))]
    public struct AlertIconGuid : IGuidTyped
    {
        /// <summary>
        /// The only instance state; equality, hashing, formatting and the enum mapping all read
        /// just this field.
        /// </summary>
        Guid                      _guid;
        /// <summary>
        /// Filled once by the static constructor and never exposed directly, because Guids hands
        /// out a copy.
        /// </summary>
        static List<AlertIconGuid> _guids = new List<AlertIconGuid>();

        /// <summary>
        /// These Guid fields must stay declared above the public instances. Static initialisers run
        /// in textual order, and each instance constructor reads one of these fields through
        /// Map(AlertIconEnum). Moved below, they would still be unset when the instances are built.
        /// </summary>
        private static readonly Guid _guid_Unknown    = new Guid("00000000-0000-0000-0000-000000000000");
        private static readonly Guid _guid_Info       = new Guid("61CFF605-31E3-45F9-8E81-C18E9E000B42");
        private static readonly Guid _guid_Tick       = new Guid("59E72E55-078B-45CA-A8B6-726219D590B5");
        private static readonly Guid _guid_Warning    = new Guid("9AB01731-70E6-4A6C-AE72-E5DEE05B205A");
        private static readonly Guid _guid_ParkingMeter = new Guid("4E69100D-8932-4DFB-866A-FE4BF3F7C3ED");
        private static readonly Guid _guid_Parking    = new Guid("3C004028-DF56-4828-A0CF-C4FFAA192C66");
        private static readonly Guid _guid_Payment    = new Guid("36888F9C-9D2E-44E3-9B8B-D665C675F769");
        private static readonly Guid _guid_Settings   = new Guid("DE03CAF9-2090-41F8-9DA6-6FEEB3777917");
        private static readonly Guid _guid_Permit     = new Guid("7F0BA539-6D28-460E-93F9-A9A18C50B813");

        /// <summary>
        /// Each instance gets its Guid from the fields above through Map. Parse, the extension
        /// methods and the dictionaries compare against or hand out these shared instances.
        /// </summary>
        public static readonly AlertIconGuid Unknown    = new AlertIconGuid(AlertIconEnum.Unknown);
        public static readonly AlertIconGuid Info       = new AlertIconGuid(AlertIconEnum.Info);
        public static readonly AlertIconGuid Tick       = new AlertIconGuid(AlertIconEnum.Tick);
        public static readonly AlertIconGuid Warning    = new AlertIconGuid(AlertIconEnum.Warning);
        public static readonly AlertIconGuid ParkingMeter = new AlertIconGuid(AlertIconEnum.ParkingMeter);
        public static readonly AlertIconGuid Parking    = new AlertIconGuid(AlertIconEnum.Parking);
        public static readonly AlertIconGuid Payment    = new AlertIconGuid(AlertIconEnum.Payment);
        public static readonly AlertIconGuid Settings   = new AlertIconGuid(AlertIconEnum.Settings);
        public static readonly AlertIconGuid Permit     = new AlertIconGuid(AlertIconEnum.Permit);

        /// <summary>
        /// Returns a new list on every read, so callers can add or remove items without changing
        /// the shared _guids; Unknown is not included.
        /// </summary>
        public static List<AlertIconGuid> Guids => new List<AlertIconGuid>(_guids);  


        /// <summary>
        /// Runs after all static field initialisers, so the instances added here are already built.
        /// The order they are added is the order Guids returns.
        /// </summary>
        static AlertIconGuid()
        {
            _guids.Add(Info);
            _guids.Add(Tick);
            _guids.Add(Warning);
            _guids.Add(ParkingMeter);
            _guids.Add(Parking);
            _guids.Add(Payment);
            _guids.Add(Settings);
            _guids.Add(Permit);
        }

        /// <summary>
        /// Stores any Guid as it is, with no check against the nine constants. An unlisted Guid
        /// maps to AlertIconEnum.Unknown through ToEnum, yet it does not compare equal to Unknown.
        /// </summary>
        public AlertIconGuid(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// An enum value with no case in Map gets the Unknown Guid.
        /// </summary>
        public AlertIconGuid(AlertIconEnum enumValue)
        {
            _guid = Map(enumValue);
        }

        /// <summary>
        /// Goes through Parse and then takes the result's Guid. Unrecognised text, or a valid Guid
        /// that is not one of the nine, therefore ends up as Unknown's Guid, whereas the Guid
        /// constructor keeps whatever it is given. For example, "tick", the Tick Guid string and
        /// "2" all give Tick.
        /// </summary>
        public AlertIconGuid(String stringValue)
        {
            _guid = Parse(stringValue).ToGuid();
        }

        /// <summary>
        /// Converts the short form with the FromShortId string extension and keeps the resulting
        /// Guid without mapping it to a known icon; ToShortId converts the other way.
        /// </summary>
        public static AlertIconGuid FromShortId(String shortId)
        {
            return new AlertIconGuid(shortId.FromShortId());
        }

        /// <summary>
        /// Lets a string be assigned directly. It uses the string constructor, so Parse's three
        /// accepted forms all work here.
        /// </summary>
        public static implicit operator AlertIconGuid(String guidString)
        {
            return new AlertIconGuid(guidString);
        }

        /// <summary>
        /// A null struct becomes a null enum; otherwise the Guid is mapped, and unlisted Guids
        /// become AlertIconEnum.Unknown.
        /// </summary>
        public static implicit operator AlertIconEnum?(AlertIconGuid? alertIconGuid)
        {
            if (alertIconGuid == null)
            {
                return null;
            }
            return Map(alertIconGuid.Value._guid);
        }

        /// <summary>
        /// Cannot fail: every Guid maps to some member, with Unknown as the fallback.
        /// </summary>
        public static implicit operator AlertIconEnum(AlertIconGuid alertIconGuid)
        {
            return Map(alertIconGuid._guid);
        }

        /// <summary>
        /// Compares only the wrapped Guid, which matches Equals and GetHashCode. This is what lets
        /// instances serve as the dictionary keys that ToDictionary builds.
        /// </summary>
        public static bool operator ==(AlertIconGuid value1, AlertIconGuid value2)
        {
            return value1._guid == value2._guid;
        }

        public static bool operator !=(AlertIconGuid value1, AlertIconGuid value2)
        {
            return value1._guid != value2._guid;
        }

        public bool Equals(AlertIconGuid other)
        {
            return _guid.Equals(other._guid);
        }

        /// <summary>
        /// Also accepts a boxed Guid and compares it to the wrapped value, so a plain Guid can test
        /// equal to an instance; any other type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is Guid)
            {
                Guid value = (Guid)obj;
                return value == _guid;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((AlertIconGuid)obj);
        }

        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// On success, overwrites the Guid in place. Because this is a struct, only the variable or
        /// field it is called on changes. Text that is not a Guid returns false and leaves the
        /// value untouched. Unlike Parse, it accepts no names or numbers and does not turn unlisted
        /// Guids into Unknown.
        /// </summary>
        public bool Bind(string value)
        {
            if (Guid.TryParse(value, out var guidValue))
            {
                _guid = guidValue;
                return true;
            }
            return false;
        }

        public override String ToString()
        {
            return _guid.ToString();
        }

        public String ToString(String format)
        {
            return _guid.ToString(format);
        }

        public Guid ToGuid()
        {
            return _guid;
        }

        /// <summary>
        /// Numeric value of the mapped enum member, so an unlisted Guid gives Unknown's number; the
        /// result is never null.
        /// </summary>
        public long? ToLong()
        {
            return (long)ToEnum();
        }

        public Int32 ToInt()
        {
            return (int)ToEnum();
        }

        public AlertIconEnum ToEnum()
        {
            return Map(_guid);
        }

        /// <summary>
        /// Guid.ParseExact throws on input that does not match the format, unlike TryParseExact
        /// below.
        /// </summary>
        public static AlertIconGuid ParseExact(String input, String format)
        {
            return new AlertIconGuid(Guid.ParseExact(input, format));
        }

        /// <summary>
        /// Accepts only Guid text and keeps any Guid, listed or not. On failure it sets result to
        /// Unknown and returns false, so callers must check the return value to detect bad input.
        /// </summary>
        public static bool TryParse(String input, out AlertIconGuid result)
        {
            if (Guid.TryParse(input, out var guidValue))
            {
                result = new AlertIconGuid(guidValue);
                return true;
            }
            else
            {
                result = Unknown;
                return false;
            }
                
        }

        /// <summary>
        /// Same as TryParse, except the text must match the given Guid format specifier.
        /// </summary>
        public static bool TryParseExact(String input, String format, out AlertIconGuid result)
        {
            if (Guid.TryParseExact(input, format, out var guidValue))
            {
                result = new AlertIconGuid(guidValue);
                return true;
            }
            else
            {
                result = Unknown;
                return false;
            }

        }

        /// <summary>
        /// Casts the number to the enum and uses the extension ToGuid, so a number that names no
        /// member, such as one past the last member, gives Unknown.
        /// </summary>
        public static AlertIconGuid ToGuid(long value)
        {
            return ((AlertIconEnum)value).ToGuid();
        }

        public static AlertIconGuid ToGuid(Int32 value)
        {
            return ((AlertIconEnum)value).ToGuid();
        }

        public String ToShortId()
        {
            return _guid.ToShortId();
        }

        /// <summary>
        /// Null stays null; otherwise this does the same cast and mapping as the non-nullable
        /// overloads.
        /// </summary>
        public static AlertIconGuid? ToGuid(long? value)
        {
            if (value == null)
            {
                return null;
            }
            return ((AlertIconEnum)value).ToGuid();
        }

        public static AlertIconGuid? ToGuid(Int32? value)
        {
            if (value == null)
            {
                return null;
            }
            return ((AlertIconEnum)value).ToGuid();
        }

        /// <summary>
        /// A plain cast with no range check. A number naming no member comes back as an undefined
        /// enum value, unlike ToGuid, which turns it into Unknown.
        /// </summary>
        public static AlertIconEnum ToEnum(long value)
        {
            return (AlertIconEnum)value;
        }

        public static AlertIconEnum ToEnum(Int32 value)
        {
            return (AlertIconEnum)value;
        }

        public static AlertIconEnum? ToEnum(long? value)
        {
            if (value == null)
            {
                return null;
            }
            return (AlertIconEnum)value;
        }

        public static AlertIconEnum? ToEnum(Int32? value)
        {
            if (value == null)
            {
                return null;
            }
            return (AlertIconEnum)value;
        }


        /// <summary>
        /// Tries three readings in order: Guid text, then an integer, then a case-insensitive
        /// member name. A reading that succeeds but matches nothing returns Unknown at once,
        /// without trying the next reading. Null or empty input fails all three and also returns
        /// Unknown, so bad text never throws here.
        /// </summary>
        public static AlertIconGuid Parse(string value)
        {
            if (Guid.TryParse(value, out var guidValue))
            {
                // Matches the parsed Guid against the nine constants and returns the shared
                // instance; an unlisted Guid becomes Unknown rather than keeping its value.
                if (guidValue == Unknown.ToGuid())
                {
                    return Unknown;
                }
                if (guidValue == Info.ToGuid())
                {
                    return Info;
                }
                if (guidValue == Tick.ToGuid())
                {
                    return Tick;
                }
                if (guidValue == Warning.ToGuid())
                {
                    return Warning;
                }
                if (guidValue == ParkingMeter.ToGuid())
                {
                    return ParkingMeter;
                }
                if (guidValue == Parking.ToGuid())
                {
                    return Parking;
                }
                if (guidValue == Payment.ToGuid())
                {
                    return Payment;
                }
                if (guidValue == Settings.ToGuid())
                {
                    return Settings;
                }
                if (guidValue == Permit.ToGuid())
                {
                    return Permit;
                }
                return Unknown;
            }
            // Numbers 0 to 8 map in member order, so "5" gives Parking; any other integer,
            // including a negative one, gives Unknown. The Guid check runs first, so text that is
            // a valid Guid is never read as a number.
            if (long.TryParse(value, out var longValue))
            {
                if (longValue == 0L)
                    return Unknown;
                if (longValue == 1L)
                    return Info;
                if (longValue == 2L)
                    return Tick;
                if (longValue == 3L)
                    return Warning;
                if (longValue == 4L)
                    return ParkingMeter;
                if (longValue == 5L)
                    return Parking;
                if (longValue == 6L)
                    return Payment;
                if (longValue == 7L)
                    return Settings;
                if (longValue == 8L)
                    return Permit;
                return Unknown;
            }
            // Names compare ordinally and ignore case, so "PARKINGMETER" gives ParkingMeter. The
            // whole string must match and nothing is trimmed, so " Tick" with a leading space
            // gives Unknown.
            if (String.Compare(value, "Unknown", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Unknown;
            }
            if (String.Compare(value, "Info", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Info;
            }
            if (String.Compare(value, "Tick", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Tick;
            }
            if (String.Compare(value, "Warning", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Warning;
            }
            if (String.Compare(value, "ParkingMeter", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return ParkingMeter;
            }
            if (String.Compare(value, "Parking", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Parking;
            }
            if (String.Compare(value, "Payment", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Payment;
            }
            if (String.Compare(value, "Settings", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Settings;
            }
            if (String.Compare(value, "Permit", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Permit;
            }
            return Unknown;
        }

        /// <summary>
        /// Reverse of the constants above. Any Guid not among them, including one stored by the
        /// Guid constructor or TryParse, maps to AlertIconEnum.Unknown.
        /// </summary>
        private static AlertIconEnum Map(Guid guidValue)
        {
            if (guidValue == _guid_Unknown)
                return AlertIconEnum.Unknown;
            if (guidValue == _guid_Info)
                return AlertIconEnum.Info;
            if (guidValue == _guid_Tick)
                return AlertIconEnum.Tick;
            if (guidValue == _guid_Warning)
                return AlertIconEnum.Warning;
            if (guidValue == _guid_ParkingMeter)
                return AlertIconEnum.ParkingMeter;
            if (guidValue == _guid_Parking)
                return AlertIconEnum.Parking;
            if (guidValue == _guid_Payment)
                return AlertIconEnum.Payment;
            if (guidValue == _guid_Settings)
                return AlertIconEnum.Settings;
            if (guidValue == _guid_Permit)
                return AlertIconEnum.Permit;
            return AlertIconEnum.Unknown;
        }

        /// <summary>
        /// Switches on the numeric value so that any cast number is handled, and values with no
        /// case get the Unknown Guid. The instance constructors depend on this method during static
        /// initialisation.
        /// </summary>
        private static Guid Map(AlertIconEnum alertIconEnum)
        {
            switch ((long)alertIconEnum)
            {
                case (long)AlertIconEnum.Unknown:
                    return _guid_Unknown;
                case (long)AlertIconEnum.Info:
                    return _guid_Info;
                case (long)AlertIconEnum.Tick:
                    return _guid_Tick;
                case (long)AlertIconEnum.Warning:
                    return _guid_Warning;
                case (long)AlertIconEnum.ParkingMeter:
                    return _guid_ParkingMeter;
                case (long)AlertIconEnum.Parking:
                    return _guid_Parking;
                case (long)AlertIconEnum.Payment:
                    return _guid_Payment;
                case (long)AlertIconEnum.Settings:
                    return _guid_Settings;
                case (long)AlertIconEnum.Permit:
                    return _guid_Permit;
                default:
                    return _guid_Unknown;
            }
        }
        /// <summary>
        /// Builds a fresh list on every call, holding the same eight members as Guids in the same
        /// order and leaving out Unknown.
        /// </summary>
        public static List<AlertIconEnum> ToList()
        {
            return new List<AlertIconEnum>
            {
                AlertIconEnum.Info,
                AlertIconEnum.Tick,
                AlertIconEnum.Warning,
                AlertIconEnum.ParkingMeter,
                AlertIconEnum.Parking,
                AlertIconEnum.Payment,
                AlertIconEnum.Settings,
                AlertIconEnum.Permit,
            };
        }

        /// <summary>
        /// Keys are the shared instances, hashed by their Guid, and the localiser is read once per
        /// entry on each call. Unknown has no entry, so indexing with Unknown throws
        /// KeyNotFoundException unless TryGetValue is used.
        /// </summary>
        public static Dictionary<AlertIconGuid, string> ToDictionary(IAlertIconLocaliser localisationRepository)
        {
            return new Dictionary<AlertIconGuid, string>
            {
                {
                    Info,
                    localisationRepository.Mobile_Enumeration_AlertIcon_Info
                },
                {
                    Tick,
                    localisationRepository.Mobile_Enumeration_AlertIcon_Tick
                },
                {
                    Warning,
                    localisationRepository.Mobile_Enumeration_AlertIcon_Warning
                },
                {
                    ParkingMeter,
                    localisationRepository.Mobile_Enumeration_AlertIcon_ParkingMeter
                },
                {
                    Parking,
                    localisationRepository.Mobile_Enumeration_AlertIcon_Parking
                },
                {
                    Payment,
                    localisationRepository.Mobile_Enumeration_AlertIcon_Payment
                },
                {
                    Settings,
                    localisationRepository.Mobile_Enumeration_AlertIcon_Settings
                },
                {
                    Permit,
                    localisationRepository.Mobile_Enumeration_AlertIcon_Permit
                },
            };
        }

        /// <summary>
        /// Holds the same eight entries keyed by ToString(), which is the Guid's default hyphenated
        /// form. A lookup with a Guid string in another format, or with a member name, will miss.
        /// </summary>
        public static Dictionary<string, string> ToStringDictionary(IAlertIconLocaliser localisationRepository)
        {
            return new Dictionary<string, string>
            {
                {
                    Info.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_Info
                },
                {
                    Tick.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_Tick
                },
                {
                    Warning.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_Warning
                },
                {
                    ParkingMeter.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_ParkingMeter
                },
                {
                    Parking.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_Parking
                },
                {
                    Payment.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_Payment
                },
                {
                    Settings.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_Settings
                },
                {
                    Permit.ToString(),
                    localisationRepository.Mobile_Enumeration_AlertIcon_Permit
                },
            };
        }

        /// <summary>
        /// Casts to the enum and uses the extension switch, so a number that names no member
        /// returns an empty string rather than the Unknown text.
        /// </summary>
        public static string GetDescription(long value, IAlertIconLocaliser localisationRepository)
        {
            return ((AlertIconEnum)value).GetDescription(localisationRepository);
        }

        public static string GetDescription(Int32 value, IAlertIconLocaliser localisationRepository)
        {
            return ((AlertIconEnum)value).GetDescription(localisationRepository);
        }
    }
}

/*
 * Permit form value carrying a calendar date with no time of day, Json.NET-tagged.
 */
using NodaTime;
using Newtonsoft.Json;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues
{
    [JsonObject("Mob.Permit.DateValue")]
    public class DateValueMessage : ValueMessageBase
    {
        public LocalDate Value { get; set; }
    }
}

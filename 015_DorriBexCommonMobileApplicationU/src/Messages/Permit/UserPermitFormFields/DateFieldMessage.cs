/*
 * Form field holding a NodaTime LocalDate, which is a date with no time or zone.
 */
using Newtonsoft.Json;
using NodaTime;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    [JsonObject("Mob.Permit.DateField")]
    public class DateFieldMessage : FieldMessageBase
    {
        public LocalDate Value { get; set; }
    }
}

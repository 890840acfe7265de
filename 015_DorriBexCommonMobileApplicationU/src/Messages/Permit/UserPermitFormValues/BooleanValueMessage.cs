/*
 * Permit form value carrying a boolean, tagged with a Json.NET id.
 */
using Newtonsoft.Json;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues
{
    [JsonObject("Mob.Permit.BooleanValue")]
    public class BooleanValueMessage : ValueMessageBase
    {
        public bool Value { get; set; }
    }
}

/*
 * Permit form value carrying text that starts empty, not null, Json.NET-tagged.
 */
using Newtonsoft.Json;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues
{
    [JsonObject("Mob.Permit.TextValue")]
    public class TextValueMessage : ValueMessageBase
    {
        public string Value { get; set; } = "";
    }
}

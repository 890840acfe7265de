/*
 * Form field holding a Value string and a Url string, both empty unless set.
 */
using Newtonsoft.Json;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    [JsonObject("Mob.Permit.LabelField")]
    public class LabelFieldMessage : FieldMessageBase
    {
        public string Value { get; set; } = "";
        public string Url { get; set; } = "";
    }
}

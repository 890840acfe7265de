/*
 * Form field holding free text in a single Value string, which is empty by default.
 */
using Newtonsoft.Json;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    [JsonObject("Mob.Permit.TextField")]
    public class TextFieldMessage : FieldMessageBase
    {
        public string Value { get; set; } = "";
    }
}

/*
 * Form field whose value is a single bool, tagged with a Mob.Permit JsonObject id.
 */
using Newtonsoft.Json;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    [JsonObject("Mob.Permit.CheckBoxField")]
    public class CheckBoxFieldMessage : FieldMessageBase
    {
        public bool Value { get; set; }
    }
}

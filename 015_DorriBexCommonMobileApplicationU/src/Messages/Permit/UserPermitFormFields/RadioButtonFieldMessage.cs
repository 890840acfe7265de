/*
 * Form field holding a list of string Items and a string Value. Its JsonObject id says RadioField,
 * not RadioButtonField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    [JsonObject("Mob.Permit.RadioField")]
    public class RadioButtonFieldMessage : FieldMessageBase
    {
        public List<string> Items { get; set; } = new List<string>();
        public string Value { get; set; } = "";
    }
}

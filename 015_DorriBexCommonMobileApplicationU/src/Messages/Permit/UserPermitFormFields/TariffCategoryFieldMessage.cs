/*
 * Form field whose options are a dictionary from TariffGuid to a label string. Value holds a
 * TariffGuid rather than text, so it can be looked up as a key in Items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    [JsonObject("Mob.Permit.TariffCategoryField")]
    public class TariffCategoryFieldMessage : FieldMessageBase
    {
        public Dictionary<TariffGuid, string> Items { get; set; } = new Dictionary<TariffGuid, string>();
        public TariffGuid Value { get; set; }
    }
}

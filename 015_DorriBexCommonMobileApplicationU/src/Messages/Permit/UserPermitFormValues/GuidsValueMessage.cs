/*
 * Permit form value carrying a Guid list, which starts empty rather than null, tagged with a
 * Json.NET id.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues
{
    [JsonObject("Mob.Permit.GuidsValue")]
    public class GuidsValueMessage : ValueMessageBase
    {
        public List<Guid> Value { get; set; } = new List<Guid>();
    }
}

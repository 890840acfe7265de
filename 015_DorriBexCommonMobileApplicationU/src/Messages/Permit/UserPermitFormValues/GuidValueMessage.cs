/*
 * Permit form value carrying a single Guid, tagged with its own Json.NET id.
 */
using Newtonsoft.Json;
using System;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues
{
    [JsonObject("Mob.Permit.GuidValue")]
    public class GuidValueMessage : ValueMessageBase
    {
        public Guid Value { get; set; }
    }
}

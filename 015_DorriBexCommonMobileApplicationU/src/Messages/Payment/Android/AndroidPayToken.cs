/*
 * Android wallet payment token holding the processor guid plus a processor token and its details
 * as strings. It is tagged with a Newtonsoft.Json object id under the Mob.Payment prefix.
 */
using Newtonsoft.Json;
using System;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Android
{
    [JsonObject("Mob.Payment.AndroidPayToken")]
    public class AndroidPayToken : PaymentTokenBase
    {
        public Guid ProcessorGuid { get; set; }
        public string ProcessorToken { get; set; } = "";
        public string ProcessorTokenDetails { get; set; } = "";
    }
}

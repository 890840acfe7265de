/*
 * Holds a string-to-string Messages dictionary and an ordered list of LocalisedMessageParameter
 * values. Both are created empty, so callers can add to them without a null check.
 */
using System.Collections.Generic;
using NodaTime.Text;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.LocalResources
{
    public class LocalisedMessage
    {
        public Dictionary<string, string> Messages { get; set; } = new Dictionary<string, string>();
        public List<LocalisedMessageParameter> Parameters { get; set; } = new List<LocalisedMessageParameter>();
    }
}

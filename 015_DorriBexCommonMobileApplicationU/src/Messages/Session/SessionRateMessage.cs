/*
 * One rate line whose text and amount are both strings; Newtonsoft's JsonObject attribute gives
 * the type the id shown.
 */
using Newtonsoft.Json;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	[JsonObject("Mob.Session.Rate")]
    public class SessionRateMessage
    {
        public string Text { get; set; } = "";
        public string Amount { get; set; } = "";
    }
}

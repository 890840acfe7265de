using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Phone
{
	/// <summary>
	/// The phone's details as the server holds them, and the control messages it has for the phone:
	/// serialized notifications, handled as if they had come by push.
	/// </summary>
	public class PhoneInfoResponse : MobileResponseMessageBase
	{
		public Dictionary<string, string> PhoneInfo { get; set; } = new Dictionary<string, string>();

		public List<string> ControlMessages { get; set; } = new List<string>();
	}
}

/*
 * Sends the phone's details as free-form string keys and values; the dictionary starts empty, not
 * null.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Phone
{
	public class PhoneInfoRequest : MobileRequestMessageBase
	{
		public Dictionary<string, string> Info { get; set; } = new Dictionary<string, string>();
	}
}

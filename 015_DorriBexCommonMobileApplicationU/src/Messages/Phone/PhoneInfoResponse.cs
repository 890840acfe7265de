using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Phone
{
	/// <summary>
	/// Carries nothing beyond its base class.
	/// </summary>
	public class PhoneInfoResponse : MobileResponseMessageBase
	{		
	}
}

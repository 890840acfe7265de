/*
 * Holds one add-on's description text and an optional gross amount.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Session
{
	public class SessionAddOnDetails {
		public string Text { get; set; } = "";
		public decimal? AmountGross { get; set; }
	}
}

/*
 * Numbers the session end-user event types from 1 to 8. No member is 0, so a default value matches
 * none of them.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public enum SessionEndUserEventTypeEnum : long
	{
		Invoiced    = 1,
		Payment     = 2,
		Refund      = 3,
		Validation  = 4,
		Extension   = 5,
		PaymentFailed = 6,
		Vehicle     = 7,
		Discount    = 8,
	}
}

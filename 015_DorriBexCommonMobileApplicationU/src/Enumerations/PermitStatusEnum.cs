/*
 * Gives each permit status an explicit long value from 0 to 12.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public enum PermitStatusEnum : long
	{
		/// <summary>
		/// Created is 0, so a default value counts as Created.
		/// </summary>
		Created = 0,
		AwaitingPrePayment = 1,
		PrePaid = 2,
		AwaitingApproval = 3,
		Approved = 4,
		AwaitingPostPayment = 5,
		PostPaid = 6,
		Completed = 7,
		AwaitingRefund = 8,
		Rejected = 9,
		Refunded = 10,
		Expired = 11,
		Cancelled = 12,
	}
}

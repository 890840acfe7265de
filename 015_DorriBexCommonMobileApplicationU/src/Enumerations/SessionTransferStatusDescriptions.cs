
/*
 * Pairs display strings with a long-backed enum of session transfer statuses; each of the five
 * enum members has a matching localiser property.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public interface ISessionTransferStatusLocaliser
	{
		string Mobile_Enumeration_SessionTransferStatus_New { get; }
		string Mobile_Enumeration_SessionTransferStatus_Approved { get; }
		string Mobile_Enumeration_SessionTransferStatus_Rejected { get; }
		string Mobile_Enumeration_SessionTransferStatus_Completed { get; }
		string Mobile_Enumeration_SessionTransferStatus_PinMismatch { get; }
	}

	public enum SessionTransferStatusEnum : long
	{
		/// <summary>
		/// New is 0, so a default value counts as New.
		/// </summary>
		New = 0,
		Approved = 1,
		Rejected = 2,
		Completed = 3,
		PinMismatch = 4
	}
}

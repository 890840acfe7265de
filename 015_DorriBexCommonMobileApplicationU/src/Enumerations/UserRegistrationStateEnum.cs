/*
 * Names user registration states, several of them as aliases of one value.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
	public enum UserRegistrationStateEnum
	{
		Registered = 1,
		NotRegistered,
		Registered_InvalidCC,
		/// <summary>
		/// UserFound and MobileRegistered equal Registered (1), and the next three aliases equal
		/// Registered_InvalidCC (3).
		/// </summary>
		UserFound = Registered,
		MobileRegistered = Registered,
		CreditCardProblem = Registered_InvalidCC,
		PaymentError = Registered_InvalidCC,
		UserValidationFailed = Registered_InvalidCC,
		/// <summary>
		/// LoggedOut follows an alias of 3, so it takes 4, Finished takes 5 and External takes 6.
		/// </summary>
		LoggedOut,
		Finished,
		External
	}
}

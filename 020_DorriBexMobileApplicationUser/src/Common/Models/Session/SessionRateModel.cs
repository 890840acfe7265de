/*
 * One rate line for display: a text and an amount already held as a string.
 */
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Session
{
	public class SessionRateModel : IContextualService
	{
		public string Text { get; set; } = "";
		public string Amount { get; set; } = "";
	}
}

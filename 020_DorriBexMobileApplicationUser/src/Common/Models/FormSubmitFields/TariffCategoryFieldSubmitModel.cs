/*
 * Submitted tariff choice: Items maps each tariff Guid to a string, and Value holds one tariff
 * Guid.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class TariffCategoryFieldSubmitModel : FieldSubmitModelBase
	{
		public TariffGuid Value { get; set; }
		public Dictionary<TariffGuid, string> Items { get; set; } = new();
	}
}

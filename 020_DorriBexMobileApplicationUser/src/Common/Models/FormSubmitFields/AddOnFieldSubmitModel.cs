/*
 * Submitted add-on field: Items lists options with text and gross amount, and Values collects
 * chosen Guids, with an optional tariff reference.
 */
using System;
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields
{
	public class AddOnFieldSubmitModel : FieldSubmitModelBase
	{
		public TariffGuid? TariffGuid { get; set; }
		public List<AddOnItemFieldSubmitModel> Items { get; set; } = new();
		/// <summary>
		/// Being a set, adding the same Guid twice keeps one entry.
		/// </summary>
		public HashSet<Guid> Values { get; set; } = new();

		public class AddOnItemFieldSubmitModel
		{
			public Guid Guid { get; set; }
			public string Text { get; set; } = "";
			public decimal AmountGross { get; set; }
		}
	}
}

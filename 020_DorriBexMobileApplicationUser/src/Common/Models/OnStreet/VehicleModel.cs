/*
 * Holds a vehicle for display and builds it from its stored data object, deriving a temporary flag
 * and a short state label.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.CommonLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Interfaces;
using NodaTime;

namespace DorriBex.Mobile.Application.User.Common.Models.OnStreet
{
	public class VehicleModel : IContextualService
	{
		public VehicleGuid Guid { get; set; }

		public string Plate { get; set; } = "";
		public string State { get; set; } = "";
		public string StateSmall { get; set; } = "";

		public string DisplayName { get; set; } = "";
		public bool Lpr { get; set; } = true;
		public VehicleTypeEnum Type { get; set; } = VehicleTypeEnum.Car;

		public CountryEnum Country { get; set; }
		public LocalDate? ExpiryDateLocal { get; set; }
		public bool Temporary { get; set; }

		public static VehicleModel? FromVehicleDO(VehicleDO? item)
		{
			if (item == null) return null;

			// Lpr falls back to true when the stored value is null, and a vehicle counts as
			// temporary exactly when it has an expiry date.
			var vehicle = new VehicleModel
			{
				Guid = item.Guid,
				DisplayName = item.DisplayName,
				Plate = item.Plate,
				State = item.State,
				Country = item.Country,
				Type = item.Type,
				StateSmall = item.State,
				Lpr = item.Lpr ?? true,
				Temporary = item.ExpiryDateLocal != null,
				ExpiryDateLocal = item.ExpiryDateLocal
			};

			// StateSmall keeps only the text between the first "(" and the last ")", so a state
			// stored as "Name (AB)" becomes "AB"; when either bracket is missing the full state
			// text is kept.
			var index = vehicle.StateSmall.IndexOf("(", StringComparison.Ordinal);

			var index2 = vehicle.StateSmall.LastIndexOf(")", StringComparison.Ordinal);

			if (index != -1 && index2 != -1)
			{
				vehicle.StateSmall = vehicle.StateSmall.Substring(index + 1, index2 - index - 1);
			}

			return vehicle;
		}
	}
}

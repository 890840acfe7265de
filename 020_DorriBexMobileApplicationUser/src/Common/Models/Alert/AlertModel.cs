/*
 * Carries one alert for display and builds it from its stored data object, mapping each field
 * across one to one, with the stored UTC date-time becoming the Instant.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;

using NodaTime;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Alert
{
	public class AlertModel : IContextualService
	{
		public AlertGuid Guid { get; set; }
		public Instant Instant { get; set; }
		public string Heading { get; set; } = "";
		public string Body { get; set; } = "";
		public AlertIconEnum Icon { get; set; }
		public AlertColorEnum Color { get; set; }
		public AlertObjectTypeEnum? ObjectType { get; set; }
		public Guid? ObjectGuid { get; set; }
		public bool Read { get; set; }

		/// <summary>
		/// Returns null for a null record, so a caller mapping a list must handle null results;
		/// otherwise each listed field is assigned directly, including the nullable object type and
		/// Guid.
		/// </summary>
		public static AlertModel? FromAlertDO(AlertDO? item)
		{
			if (item == null) return null;

			return new AlertModel
			{
				Guid = item.Guid,
				Instant = item.DateTimeUTC,
				Heading = item.Heading,
				Body = item.Body,
				Icon = item.Icon,
				Color = item.Color,
				ObjectGuid = item.ObjectGuid,
				ObjectType = item.ObjectType,
				Read = item.Read
			};
		}
	}
}

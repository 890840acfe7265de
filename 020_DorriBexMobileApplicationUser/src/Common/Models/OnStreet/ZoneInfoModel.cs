using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.OnStreet
{
	/// <summary>
	/// Describes one zone for display, with its site, map position and areas.
	/// </summary>
	public class ZoneInfoModel : IContextualService
	{
		public ZoneGuid Guid { get; set; }
		public int Index { get; set; }
		public string Id { get; set; } = "";
		public string Name { get; set; } = "";
		public string SiteName { get; set; } = "";
		public ImageGuid? SiteImage { get; set; }
		public bool HasBays { get; set; }
		public bool HasZoneInfo { get; set; }
		public double Lat { get; set; }
		public double Lon { get; set; }
		/// <summary>
		/// Unlike the other strings Discount has no initializer, so it is null until set.
		/// </summary>
		public string Discount { get; set; }
		public List<AreaInfoModel> Areas { get; set; } = new();
	}
}

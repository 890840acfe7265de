/*
 * Holds one site's detection settings, with its code, customer and name, plus zone and proximity
 * settings each keyed by a ushort.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Detection
{
	public class BusinessSiteConfig : IBusinessSiteConfig
	{
		public uint SiteCode {get; set;}
		public ushort CustomerId {get; set;}
		public string Name { get; set; } = "";
		/// <summary>
		/// Both dictionaries start empty rather than null, so lookups and adds work on a new
		/// instance.
		/// </summary>
		public Dictionary<ushort, IBusinessSiteZoneConfig> Zones { get; set; } = new();
		public Dictionary<ushort, IBusinessSiteProximityConfig> Proximities { get; set; } = new();
	}
}

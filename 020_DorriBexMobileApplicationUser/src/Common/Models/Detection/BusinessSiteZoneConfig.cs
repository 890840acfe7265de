/*
 * Stores one device's zone tuning values for a site, all nullable so unset differs from zero;
 * besides the values shared with the per-user zone settings it carries four lettered factors.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Detection
{
	public class BusinessSiteZoneConfig : IBusinessSiteZoneConfig
	{
		public uint SiteCode {get; set;}
		public ushort DeviceId {get; set;}
		public int? Duration {get; set;}
		public double? Init {get; set;}
		public double? Alpha {get; set;}
		public double? Beta {get; set;}
		public double? Entry {get; set;}
		public double? Sustain {get; set;}
		public double? Exit {get; set;}
		public double? Adjustment {get; set;}
		public double? Factor_A {get; set;}
		public double? Factor_B {get; set;}
		public double? Factor_C {get; set;}
		public double? Factor_D {get; set;}
		public double? ActiveDuration {get; set;}
		public double? ActiveLimit {get; set;}
		public double? Separation {get; set;}
	}
}

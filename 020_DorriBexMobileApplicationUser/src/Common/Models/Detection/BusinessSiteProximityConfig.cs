/*
 * Stores one device's proximity tuning values for a site; every value is nullable, so an unset
 * value can be told apart from zero.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Detection
{
	public class BusinessSiteProximityConfig : IBusinessSiteProximityConfig
	{
		public uint SiteCode {get; set;}
		public ushort DeviceId {get; set;}
		public double? Alpha {get; set;}
		public double? Beta {get; set;}
		public double? Entry {get; set;}
		/// <summary>
		/// Duration and DurationUnder are whole numbers while the other tuning values are doubles.
		/// </summary>
		public int? Duration {get; set;}
		public int? DurationUnder {get; set;}
		public double? Sustain {get; set;}
		public double? Exit {get; set;}
		public double? Factor {get; set;}
		public double? ActiveDuration {get; set;}
		public double? ActiveLimit {get; set;}
	}
}

/*
 * Per-user zone tuning values; none are nullable, so unset reads as zero, and it lacks the site
 * code, device id and four lettered factors.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Detection
{
	public class BusinessUserZoneConfig : IBusinessUserZoneConfig
	{
		public int Duration {get; set;}
		public double Init {get; set;}
		public double Alpha {get; set;}
		public double Beta {get; set;}
		public double Entry {get; set;}
		public double Sustain {get; set;}
		public double Exit {get; set;}
		public double Adjustment {get; set;}
		public double ActiveDuration {get; set;}
		public double ActiveLimit {get; set;}
		public double Separation {get; set;}
	}
}

/*
 * Bundles one user's zone and proximity settings under a long id.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Detection
{
	public class BusinessUserConfig : IBusinessUserConfig
	{
		public long DorriBexId {get; set;}
		public IBusinessUserZoneConfig ZoneConfig {get; set;}
		public BusinessUserProximityConfig ProximityConfig {get; set;}
		/// <summary>
		/// Explicit implementation lets the class keep a concrete-typed ProximityConfig while still
		/// meeting the interface member.
		/// </summary>
		IBusinessUserProximityConfig IBusinessUserConfig.ProximityConfig => ProximityConfig;
	}
}

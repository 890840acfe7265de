/*
 * Holds one zone and the areas drawn for it on the map. A zone owns its areas, and each area
 * points back to its zone. ZoneInfoModel implements IContextualService, so a chosen zone can be
 * registered in the DI context for the next view.
 */
using System;
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.OnStreet;

public class ZoneInfoModel : IContextualService
{
	public ZoneGuid Guid { get; set; }

	/// <summary>
	/// Position of the zone in the list it was built into. Map shape tags and cluster items are
	/// matched back to the zone through this value.
	/// </summary>
	public int Index { get; set; }

	public string Id { get; set; }

	public string Name { get; set; }

	public string SiteName { get; set; }

	public double Lat { get; set; }

	public double Lon { get; set; }

	/// <summary>
	/// Getter only, so callers add areas to the existing list.
	/// </summary>
	public List<AreaInfoModel> Areas { get; } = [];

	public ImageGuid? SiteImage { get; set; }

	public bool HasBays { get; set; }

	public bool HasZoneInfo { get; set; }

	public byte Discount { get; set; }
}

public class AreaInfoModel
{
	public ZoneInfoModel Zone { get; set; }

	public DorriBex.Common.Mobile.Application.UserLib.Enumerations.ZoneAreaTypeEnum Type { get; set; }

	/// <summary>
	/// Holds the Polyline or Polygon drawn for this area. Marker areas leave it unset and use
	/// ClusterItem instead.
	/// </summary>
	public object MapObject { get; set; }

	public string StrokeColor { get; set; }

	public string FillColor { get; set; }

	public DorriBex.Common.Mobile.Application.UserLib.Guids.MapMarkerGuid? SiteMapMarker { get; set; }

	public object ClusterItem { get; set; }

	public string StrokeColorSelected { get; set; }

	public string FillColorSelected { get; set; }

	public DorriBex.Common.Mobile.Application.UserLib.Guids.MapMarkerGuid? SiteMapMarkerSelected { get; set; }
}

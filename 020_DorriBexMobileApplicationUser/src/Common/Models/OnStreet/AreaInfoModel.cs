/*
 * Describes one map area: its zone area type, its normal and selected fill and stroke colours, its
 * zone, and its normal and selected site markers. It also holds the cluster item and Java map
 * object tied to it, and implements IContextualService.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.CommonLib.Interfaces;
using Android.Gms.Maps.Utils.Clustering;
using Java.Lang;

namespace DorriBex.Mobile.Application.User.Common.Models.OnStreet
{
    public class AreaInfoModel : IContextualService
    {
        public string FillColor { get; set; } = "";
        public string StrokeColor { get; set; } = "";
        public ZoneAreaTypeEnum Type { get; set; }
        /// <summary>
        /// The selected colours have no default and hold null until assigned, whereas FillColor and
        /// StrokeColor start empty.
        /// </summary>
        public string FillColorSelected { get; set; } = null!;
        public string StrokeColorSelected { get; set; } = null!;
        public ZoneInfoModel? Zone { get; set; }
        public MapMarkerGuid? SiteMapMarker { get; set; }
        public MapMarkerGuid? SiteMapMarkerSelected { get; set; }
        public IClusterItem? ClusterItem { get; set; }
        public Java.Lang.Object? MapObject { get; set; }
    }
}

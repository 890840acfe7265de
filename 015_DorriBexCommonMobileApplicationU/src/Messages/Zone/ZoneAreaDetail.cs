/*
 * One drawable area of a zone: a list of double points, an area type, optional normal and selected
 * map markers, and fill and stroke colour strings for the normal and selected views.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneAreaDetail : MobileMessageBase
    {
        /// <summary>
        /// Points is a flat List&lt;double&gt; rather than a list of pairs. This class enforces no
        /// count and no ordering for it.
        /// </summary>
        public List<double> Points { get; set; } = new();
        public ZoneAreaTypeGuid Type { get; set; }
        public MapMarkerGuid? SiteMapMarker { get; set; }
        public MapMarkerGuid? SiteMapMarkerSelected { get; set; }
        public string FillColor { get; set; } = "";
        public string StrokeColor { get; set; } = "";
        public string FillColorSelected { get; set; } = "";
        public string StrokeColorSelected { get; set; } = "";
    }
}

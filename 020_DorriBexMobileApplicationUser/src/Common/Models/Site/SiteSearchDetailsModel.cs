using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Models.Site
{
    /// <summary>
    /// One site of a site search (SiteSearchDetails) as the site map keeps it: coordinates as the map
    /// takes them, the upper-cased name the search box is matched against, and Index, its position in
    /// the map's list and its marker's tag.
    /// </summary>
    public class SiteSearchDetailsModel
    {
        public SiteGuid Guid { get; set; }
        public string Name { get; set; } = "";
        public string Search { get; set; } = "";
        public bool HasBooking { get; set; }
        public bool HasOffStreet { get; set; }
        public bool HasOnStreet { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }
        public MapMarkerGuid? SiteMapMarker { get; set; }
        public int Index { get; set; }
    }
}

/*
 * Holds basic site data: its guid, display name, address, thumbnail image guid, a search string
 * and a duplicate flag.
 */
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Models.Payment
{
    public class SiteBasicModel
    {
        public string Address { get; set; } = "";
        
        public string DisplayName { get; set; } = "";

        public ImageGuid ImageThumbnailGuid { get; set; }

        public bool IsDuplicate { get; set; }

        public string Search { get; set; } = "";

        public SiteGuid Guid { get; set; }
    }
}

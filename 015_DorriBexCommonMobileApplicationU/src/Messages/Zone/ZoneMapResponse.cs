/*
 * Reply listing ZoneDetail entries for the map. The list starts empty rather than null.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Zone
{
    public class ZoneMapResponse : MobileResponseMessageBase
    {
        public List<ZoneDetail> Zones { get; set; } = new();
    }
}

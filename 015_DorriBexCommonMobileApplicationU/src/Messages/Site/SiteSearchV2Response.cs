/*
 * Reply to the V2 search, using the same SiteSearchDetails items as the first search reply.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteSearchV2Response : MobileResponseMessageBase
    {
        public List<SiteSearchDetails> Items { get; set; } = new();
    }
}

/*
 * Search result list of SiteSearchDetails. It starts as an empty list, so an empty result is never
 * null.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Site
{
    public class SiteSearchResponse : MobileResponseMessageBase
    {
        public List<SiteSearchDetails> Items { get; set; } = new();
    }
}

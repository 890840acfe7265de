using System.Collections.Generic;

namespace DorriBex.Common.Mobile.TransportLib.Messages.Base;

public class SyncResponseBase<T> : MobileResponseMessageBase where T : SyncMessageBase
{
    /// <summary>
    /// If there isn't enough data to show the delta the server will break up the data into chunks
    /// and continue to send Sync Response Messages back until the entire data set is represented
    /// </summary>
    public bool MoreData { get; set; }
    /// <summary>
    /// Starts empty rather than null; the public setter can still replace it, even with null.
    /// </summary>
    public List<T> Items { get; set; } = new();
}

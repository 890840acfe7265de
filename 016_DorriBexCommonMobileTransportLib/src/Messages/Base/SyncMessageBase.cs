using System;

namespace DorriBex.Common.Mobile.TransportLib.Messages.Base;

/// <summary>
/// Base class for all Sync Response DTO classes.
/// Sync classes are meant to be extremely simple data transport
/// objects that easily and quickly serialize to a string.
/// </summary>
public abstract class SyncMessageBase : MobileMessageBase
{
    /// <summary>
    /// Unset values are SyncLevel 0, Guid.Empty and Deleted false.
    /// </summary>
    public ulong SyncLevel { get; set; }
    public Guid Guid { get; set; }
    public bool Deleted { get; set; }
}

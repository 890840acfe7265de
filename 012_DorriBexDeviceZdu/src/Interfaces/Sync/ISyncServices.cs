namespace DorriBex.Device.Zdu.Interfaces.Sync;

/// <summary>
/// The three sync tiers with the cloud, each a scoped service driven by topics.
/// </summary>
public interface IFastSyncService
{
}

public interface IMediumSyncService
{
}

public interface ISlowSyncService
{
}

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    /// <summary>
    /// The image cache of MapMarkerImageProvider under an interface of its own, as it is registered and injected.
    /// </summary>
    public interface IMapMarkerImageProvider : IImageCacheProviderBase
    {
    }
}

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    /// <summary>
    /// The image cache of SiteImageProvider under an interface of its own, as it is registered and injected.
    /// </summary>
    public interface ISiteImageProvider : IImageCacheProviderBase
    {
    }
}

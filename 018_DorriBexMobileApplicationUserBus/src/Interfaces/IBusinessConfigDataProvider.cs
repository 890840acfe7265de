/*
 * Returns per-site config by uint site code and the user's config, and exposes SiteConfigRequested
 * carrying a site config.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessConfigDataProvider
{
    event EventHandler<IBusinessSiteConfig> SiteConfigRequested;
    IBusinessSiteConfig SiteConfig_Get(uint siteCode);
    IBusinessUserConfig UserConfig_Get();
}

/*
 * Builds detection settings from the local database. SiteConfig_Get turns one site's row, plus its
 * zone and proximity rows, into a BusinessSiteConfig. UserConfig_Get lays the stored user row over
 * a set of built-in defaults. Each call opens its own dependency-injection scope, resolves the
 * database repository from it and disposes it when the method returns, so nothing read from the
 * database is held between calls. The settings repository supplies the user id for both the stored
 * and the default user config, and SiteConfigRequested subscribers are told synchronously whenever
 * a site is found.
 */
using System;

using Microsoft.Extensions.DependencyInjection;

using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Detection;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    /// <summary>
    /// Registered as a singleton, which is why the repository is not injected directly but resolved
    /// per call from a fresh scope.
    /// </summary>
    [RegisterSingleton]
    public class BusinessConfigDataProvider : IBusinessConfigDataProvider
    {
        /// <summary>
        /// Raised with the finished site config just before SiteConfig_Get returns it, on the
        /// calling thread; it is not raised when the site row is missing.
        /// </summary>
        public event EventHandler<IBusinessSiteConfig> SiteConfigRequested;

        /// <summary>
        /// Used only to create a short-lived scope around each database read.
        /// </summary>
        private readonly IServiceScopeFactory _factory;
        private readonly ISettingsRepository _settingsRepository;

        public BusinessConfigDataProvider(
            IServiceScopeFactory factory,
            ISettingsRepository settingsRepository)
        {
            _factory = factory;
            _settingsRepository = settingsRepository;
        }

        public IBusinessSiteConfig SiteConfig_Get(uint siteCode)
        {
            // Disposing the scope at the end of the using block also disposes the scoped
            // repository resolved from it.
            using (IServiceScope scope = _factory.CreateScope())
            {
                IDBRepository dbRepository =
                    scope.ServiceProvider.GetRequiredService<IDBRepository>();

                DAL.DO.SiteDO siteDO = dbRepository.Site_GetBy_SiteCode(siteCode);
                // Created before the null check so that a missing site still yields an object
                // carrying the requested code, with no name and no zones or proximities added.
                BusinessSiteConfig siteConfig = new BusinessSiteConfig { SiteCode = siteCode };

                // This early return skips both row loops and the event.
                if (siteDO == null) return siteConfig;

                siteConfig.Name = siteDO.Name;

                // Each zone row becomes one entry keyed by its device id; the value copies the row
                // field by field, with SiteCode taken from the argument rather than the row.
                foreach (DAL.DO.ZoneConfigDO zoneConfigDO in
                    dbRepository.ZoneConfig_GetFor_SiteCode(siteCode))
                {
                    // Duration keeps a missing value as null and otherwise converts it to int; the
                    // device id is narrowed to ushort.
                    BusinessSiteZoneConfig siteZoneConfig = new BusinessSiteZoneConfig
                    {
                        SiteCode = siteCode,
                        DeviceId = (ushort)zoneConfigDO.DeviceId,
                        Duration = zoneConfigDO.Duration == null
                            ? null
                            : (int?)zoneConfigDO.Duration,
                        Alpha = zoneConfigDO.Alpha,
                        Beta = zoneConfigDO.Beta,
                        Entry = zoneConfigDO.Entry,
                        Sustain = zoneConfigDO.Sustain,
                        Exit = zoneConfigDO.Exit,
                        Adjustment = zoneConfigDO.Adjustment,
                        Factor_A = zoneConfigDO.Factor_A,
                        Factor_B = zoneConfigDO.Factor_B,
                        Factor_C = zoneConfigDO.Factor_C,
                        Factor_D = zoneConfigDO.Factor_D,
                        Init = zoneConfigDO.Init,
                        ActiveDuration = zoneConfigDO.ActiveDuration,
                        ActiveLimit = zoneConfigDO.ActiveLimit,
                        Separation = zoneConfigDO.Separation
                    };

                    // The key is the same DeviceId set on the value, so a lookup by device id
                    // finds that zone's own config.
                    siteConfig.Zones.Add(siteZoneConfig.DeviceId, siteZoneConfig);

                }

                // Proximity rows are handled the same way, with DurationUnder given the same
                // null-preserving conversion as Duration and a single Factor in place of the four
                // zone factors.
                foreach (DAL.DO.ProximityConfigDO proximityConfigDO in
                    dbRepository.ProximityConfig_GetFor_SiteCode(siteCode))
                {
                    BusinessSiteProximityConfig siteProximityConfig = new BusinessSiteProximityConfig
                    {
                        SiteCode = siteCode,
                        DeviceId = (ushort)proximityConfigDO.DeviceId,

                        Duration = proximityConfigDO.Duration == null
                            ? null
                            : (int?)proximityConfigDO.Duration,

                        DurationUnder = proximityConfigDO.DurationUnder == null
                            ? null
                            : (int?)proximityConfigDO.DurationUnder,

                        Alpha = proximityConfigDO.Alpha,
                        Beta = proximityConfigDO.Beta,
                        Entry = proximityConfigDO.Entry,
                        Sustain = proximityConfigDO.Sustain,
                        Exit = proximityConfigDO.Exit,
                        Factor = proximityConfigDO.Factor,
                        ActiveDuration = proximityConfigDO.ActiveDuration,
                        ActiveLimit = proximityConfigDO.ActiveLimit
                    };

                    siteConfig.Proximities.Add(
                        siteProximityConfig.DeviceId,
                        siteProximityConfig);
                }

                // Fires only after both collections are filled, so handlers see the complete
                // config before it is returned.
                SiteConfigRequested?.Invoke(this, siteConfig);

                return siteConfig;
            }
        }

        /// <summary>
        /// Returns the stored user settings with each missing value filled from
        /// GetUserConfig_Default, or the defaults alone when no user row exists.
        /// </summary>
        public IBusinessUserConfig UserConfig_Get()
        {
            using (IServiceScope scope = _factory.CreateScope())
            {
                IDBRepository dbRepository =
                    scope.ServiceProvider.GetRequiredService<IDBRepository>();

                DAL.DO.UserConfigDO userConfigDO = dbRepository.UserConfig_Get();

                // Built before the row check because the defaults serve both as the whole result
                // for a missing row and as per-field fallbacks below.
                IBusinessUserConfig defaultCfg = GetUserConfig_Default();

                if (userConfigDO == null) return defaultCfg;

                // The id comes from the settings repository, not from the database row.
                BusinessUserConfig userConfig = new BusinessUserConfig
                {
                    DorriBexId = _settingsRepository.User_DorriBexId
                };

                // Each zone field uses the stored value when present and the default otherwise: a
                // null Zone_Entry gives 1500, while a stored 1200 stays 1200. The defaults never
                // set ActiveLimit or Separation, so a null there falls back to whatever the
                // default object holds for an unset property.
                userConfig.ZoneConfig = new BusinessUserZoneConfig
                {
                    Duration = (int?)userConfigDO.Zone_Duration ??
                               defaultCfg.ZoneConfig.Duration,
                    Init = userConfigDO.Zone_Init ?? defaultCfg.ZoneConfig.Init,
                    Alpha = userConfigDO.Zone_Alpha ?? defaultCfg.ZoneConfig.Alpha,
                    Beta = userConfigDO.Zone_Beta ?? defaultCfg.ZoneConfig.Beta,
                    Entry = userConfigDO.Zone_Entry ?? defaultCfg.ZoneConfig.Entry,
                    Sustain = userConfigDO.Zone_Sustain ?? defaultCfg.ZoneConfig.Sustain,
                    Exit = userConfigDO.Zone_Exit ?? defaultCfg.ZoneConfig.Exit,
                    Adjustment = userConfigDO.Zone_Adjustment ??
                        defaultCfg.ZoneConfig.Adjustment,
                    ActiveDuration = userConfigDO.Zone_ActiveDuration ??
                        defaultCfg.ZoneConfig.ActiveDuration,
                    ActiveLimit = userConfigDO.Zone_ActiveLimit ??
                        defaultCfg.ZoneConfig.ActiveLimit,
                    Separation = userConfigDO.Zone_Separation ??
                                 defaultCfg.ZoneConfig.Separation
                };
                userConfig.ProximityConfig = new BusinessUserProximityConfig();
                // A stored ActiveDuration of exactly 0 discards the whole stored proximity block
                // and copies every default, including ActiveDuration 10000 and Duration 900. A
                // null ActiveDuration does not equal 0, so it takes the else branch, where each
                // field falls back on its own.
                if (userConfigDO.Proximity_ActiveDuration == 0)
                {
                    // DurationUnder is taken from the defaults like every other field here.
                    userConfig.ProximityConfig.Duration = defaultCfg.ProximityConfig.Duration;
                    userConfig.ProximityConfig.DurationUnder = defaultCfg.ProximityConfig.DurationUnder;
                    userConfig.ProximityConfig.Alpha = defaultCfg.ProximityConfig.Alpha;
                    userConfig.ProximityConfig.Beta = defaultCfg.ProximityConfig.Beta;
                    userConfig.ProximityConfig.Entry = defaultCfg.ProximityConfig.Entry;
                    userConfig.ProximityConfig.Sustain = defaultCfg.ProximityConfig.Sustain;
                    userConfig.ProximityConfig.Exit = defaultCfg.ProximityConfig.Exit;
                    userConfig.ProximityConfig.ActiveDuration = defaultCfg.ProximityConfig.ActiveDuration;
                    userConfig.ProximityConfig.ActiveLimit = defaultCfg.ProximityConfig.ActiveLimit;
                }
                else
                {
                    // Field-by-field merge: with Proximity_Duration null and Proximity_Exit 50,
                    // the result has Duration 900 from the defaults and Exit 50 from the row.
                    userConfig.ProximityConfig.Duration = (int?)userConfigDO.Proximity_Duration ??
                                                 defaultCfg.ProximityConfig.Duration;
                    userConfig.ProximityConfig.DurationUnder = (int?)userConfigDO.Proximity_DurationUnder ??
                                                 defaultCfg.ProximityConfig.DurationUnder;
                    userConfig.ProximityConfig.Alpha = userConfigDO.Proximity_Alpha ??
                                              defaultCfg.ProximityConfig.Alpha;
                    userConfig.ProximityConfig.Beta = userConfigDO.Proximity_Beta ??
                                             defaultCfg.ProximityConfig.Beta;
                    userConfig.ProximityConfig.Entry = userConfigDO.Proximity_Entry ??
                                              defaultCfg.ProximityConfig.Entry;
                    userConfig.ProximityConfig.Sustain = userConfigDO.Proximity_Sustain ??
                                                defaultCfg.ProximityConfig.Sustain;
                    userConfig.ProximityConfig.Exit = userConfigDO.Proximity_Exit ??
                                             defaultCfg.ProximityConfig.Exit;
                    userConfig.ProximityConfig.ActiveDuration = userConfigDO.Proximity_ActiveDuration ??
                        defaultCfg.ProximityConfig.ActiveDuration;
                    userConfig.ProximityConfig.ActiveLimit = userConfigDO.Proximity_ActiveLimit ??
                        defaultCfg.ProximityConfig.ActiveLimit;
                }

            // Reached only when a stored row exists; the scope is disposed as this return leaves
            // the using block.
            return userConfig;
            }
        }

        /// <summary>
        /// Builds a new default user config on every call, so a caller that changes the returned
        /// object does not affect later defaults.
        /// </summary>
        private IBusinessUserConfig GetUserConfig_Default()
        {
            // The proximity defaults set all nine fields that UserConfig_Get copies; the zone
            // defaults set neither ActiveLimit nor Separation.
            BusinessUserConfig userConfig = new BusinessUserConfig
            {
                DorriBexId = _settingsRepository.User_DorriBexId,

                ZoneConfig = new BusinessUserZoneConfig
                {
                    Alpha = 0.95d,
                    Beta = 0.05d,
                    Adjustment = 0d,
                    Duration = 900,
                    ActiveDuration = 2000d,
                    Entry = 1500d,
                    Sustain = 1000d,
                    Exit = 10d,
                    Init = 100.0d
                },

                ProximityConfig = new BusinessUserProximityConfig
                {
                    Alpha = 0.95d,
                    Beta = 0.05d,
                    Entry = 1500d,
                    Sustain = 1000d,
                    Exit = 100d,
                    ActiveDuration = 10000,
                    ActiveLimit = 50,
                    Duration = 900,
                    DurationUnder = 100
                }
            };

            return userConfig;
        }
    }
}

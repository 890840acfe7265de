/*
 * Holds the device's runtime configuration: site and interface codes, hosts, file paths and log
 * limits, plus version strings read once from the assembly when the object is built. The version
 * is packed into one long, with three decimal digits for each part after Major.
 */
using System;
using System.Reflection;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Device.ZIU.Weather.AU.Interfaces;

namespace DorriBex.Device.ZIU.Weather.AU.Configuration
{
    public class AppSettings : IAppSettings
    {
        public AppSettings()
        {
            var version = typeof(SettingsRepository).Assembly.GetName().Version;
            if (version != null) 
            {
                AppVersion = version.ToString();
                AppVersionLong = version.Major;
                AppVersionLong *= 1000;
                AppVersionLong += version.Minor;
                AppVersionLong *= 1000;
                AppVersionLong += version.Build;
                AppVersionLong *= 1000;
                AppVersionLong += version.Revision;

                // HardwareVersion is assigned only inside this branch, so it stays null when no
                // version is read.
                HardwareVersion = "Pi";
            }
        }
        public uint SiteCode { get; set; }
        public ushort InterfaceCode { get; set; }
        public string CloudHost { get; set; }
        public string LogHost { get; set; }
        public string ProxyUri { get; set; }
        public long AppVersionLong { get; private set; }

        public string LogPath { get; set; } = "/var/log/ziu.weather.au/";
        public string DBFile { get; set; } = "/var/lib/ziu.weather.au/ziu.weather.au.db";
        public int LogFileSizeLimitBytes { get; set; } = 10240;
        public string LogUploadEndPoint => "/Logging/Site/Interface";
        public string AppVersion { get; private set; }
        public string HardwareVersion { get; private set; }
        public bool DisableLogUpload { get; set; }
    }
}

/*
 * Holds the device's application settings: fixed defaults for paths, hosts, sync limits and the
 * maintenance schedule, plus a version string and a packed numeric version read from the assembly
 * that contains SettingsRepository when the object is built.
 */
using System;
using DorriBex.Device.ZIU.Entervo.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Configuration
{
    public class AppSettings : IAppSettings
    {
        public AppSettings()
        {
            Version ver = typeof(SettingsRepository).Assembly.GetName().Version;
            if (ver != null)
            {
                this.AppVersion = ver.ToString();
                this.AppVersionLong = ver.Major;
                this.AppVersionLong *= 1000;
                this.AppVersionLong += ver.Minor;
                this.AppVersionLong *= 1000;
                this.AppVersionLong += ver.Build;
                this.AppVersionLong *= 1000;
                this.AppVersionLong += ver.Revision;
            }
            this.HardwareVersion = "Pi";
        }

        #region Path configurations

        public string LogUploadEndPoint => "/Logging/Importer/Interface";

        
        #endregion

        #region AppSettings configuration
        public uint SiteCode { get; set; }
        public ushort InterfaceCode { get; set; }

        public string LogPath { get; set; } = "/var/log/ziu.entervo/";
        public string DBFile { get; set; } = "/var/lib/ziu.entervo/ziu.entervo.db";
        public string TmpPath { get; set; } = "/var/tmp/";
        public int LogFileSizeLimitBytes { get; set; } = 10240;
        public string CloudHost { get; set; } = "";
        public string LogHost { get; set; } = "";
        public string ProxyUri { get; set; }
        /// <summary>
        /// Standard five-field cron: minute 13 of every hour.
        /// </summary>
        public string MaintenanceCron { get; set; } = "13 * * * *";
        public string AppVersion { get; private set; } = "";
        public long AppVersionLong { get; private set; }

        public int SyncMaxObjectCount { get; set; } = 500;
        public int SyncMaxObjectLengthKB { get; set; } = 100;

        public string HardwareVersion { get; private set; }
        
        public bool DisableLogUpload { get; set; }
        #endregion
    }
}

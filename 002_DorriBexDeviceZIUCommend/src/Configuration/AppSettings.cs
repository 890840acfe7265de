/*
 * Application settings with file-system defaults and sync limits, plus read-only version data set
 * in the constructor from the assembly containing SettingsRepository.
 */
using System;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Configuration
{
    public class AppSettings : IAppSettings
    {
        public string LogPath { get; set; } = "/var/log/ziu.commend/";
        public string DBFile { get; set; } = "/var/lib/ziu.commend/ziu.commend.db";
        public string TmpPath { get; set; } = "/var/tmp/";
        public string CloudHost { get; set; }
        public string LogHost { get; set; }
        public ushort InterfaceCode { get; set; }
        public int LogFileSizeLimitBytes { get; set; } = 10240;
        /// <summary>
        /// Get-only, so binding settings cannot change this path.
        /// </summary>
        public string LogUploadEndPoint { get => "/Logging/Importer/Interface"; }
        public string MaintenanceCron { get; set; } = "13 * * * *";
        public int SyncMaxObjectCount { get; set; } = 500;
        public int SyncMaxObjectLengthKB { get; set; } = 100;
        public string ProxyUri { get; set; }


        // read only
        public long AppVersionLong { get; private set; }

        public string AppVersion { get; private set; }
        public string HardwareVersion { get; private set; }

        public bool DisableLogUpload { get; set; }

        public AppSettings()
        {
            // When the version is null, AppVersion, AppVersionLong and HardwareVersion keep their
            // defaults.
            var assemblyVersion = typeof(SettingsRepository).Assembly.GetName().Version;
            if (assemblyVersion is object)
            {
                // from assembly
                AppVersion = assemblyVersion.ToString();
                AppVersionLong = assemblyVersion.Major;
                AppVersionLong *= 1000;
                AppVersionLong += assemblyVersion.Minor;
                AppVersionLong *= 1000;
                AppVersionLong += assemblyVersion.Build;
                AppVersionLong *= 1000;
                AppVersionLong += assemblyVersion.Revision;

                // hardware - pi
                HardwareVersion = "Pi";
            }
        }
    }
}

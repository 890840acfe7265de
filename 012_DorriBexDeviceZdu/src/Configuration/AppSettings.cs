/*
 * Holds the device's runtime configuration: version identifiers computed once in the constructor
 * from the assembly version, plus fixed paths, timing defaults and device identity values that
 * callers may overwrite through public setters. AppVersion, AppVersionLong and HardwareVersion
 * have private setters, so they keep their constructor values.
 */
using System;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Device.Zdu.Configuration;
using DorriBex.Device.Zdu.Interfaces;

namespace DorriBex.Device.Zdu.Configuration
{
    [RegisterSingleton<ISQLiteConfiguration>]
    public class AppSettings : IAppSettings
    {
        public AppSettings()
        {
            //https://stackoverflow.com/questions/909555/how-can-i-get-the-assembly-file-version
            /// Get hte version fo the assembly: Major.Minor.Build.Revision
            Version assemblyVersion = typeof(AppSettings).Assembly.GetName().Version!;
            this.AppVersion = assemblyVersion.ToString();
            this.AppVersionLong = assemblyVersion.Major;
            this.AppVersionLong *= 1000;
            this.AppVersionLong += assemblyVersion.Minor;
            this.AppVersionLong *= 1000;
            this.AppVersionLong += assemblyVersion.Build;
            this.AppVersionLong *= 1000;
            this.AppVersionLong += assemblyVersion.Revision;

            this.HardwareVersion = "Pi";
        }

        public string AppVersion { get; private set; }

        public long AppVersionLong { get; private set; }

        /// <summary>
        /// Absolute target location on disk for log files.
        /// </summary>
        public string LogPath { get; set; } = $"/var/log/zdu/";

        public string DBFileName { get; set; } = $"/var/lib/zdu/zdu.db";

        /// <summary>
        /// Maximum amount of bytes per log file.
        /// Log file will be re - created if this threshold is exceeded.
        /// </summary>
        public int LogFileSizeLimitBytes { get; set; } = 10240;

        /// <summary>
        /// The default is 240000 ms (4 minutes). The movement sync below defaults to 15000 ms (15
        /// seconds), and the dongle wait to 5000 ms.
        /// </summary>
        public int SyncFrequencyMS { get; set; } = 240_000;

        public int SyncMovementFrequencyMS { get; set; } = 15_000;

        public int DongleInitMaxWaitTimeMS { get; set; } = 5_000;

        public byte Device_Type { get; set; } = 0b00000111;

        public string BeaconDongleMac { get; set; }

        public string DoorDongleMac { get; set; }

        public uint SiteCode { get; set; }

        public ushort DoorCode { get; set; }

        public ushort Device_CustomerId { get; set; }

        public byte Device_SubType { get; set; }

        public byte Device_Modifier { get; set; }

        public string CloudHost { get; set; } = "";

        public string LogHost { get; set; } = "";

        public string LogUploadEndPoint => "/Logging/Site/Door";

        public bool DisableLogUpload { get; set; }

        public string ProxyUri { get; set; }

        public string HardwareVersion { get; private set; }

        public string PeripheralType { get; set; } = "";
    }
}

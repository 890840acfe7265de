using System;
using Newtonsoft.Json;
using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.ZIULib.Enumerations;

namespace DorriBex.Common.ZIULib.Messages
{
    /// <summary>
    /// Message Describing a setting
    /// </summary>
    [JsonObject("ZIU.SetSync")]
    public class SettingSyncDetail : DeviceSyncMessageBase
    {
        /// <summary>
        /// The setting type code
        /// </summary>
        public ZiuSettingEnum Setting { get; set; } = ZiuSettingEnum.Unknown;

        /// <summary>
        /// The setting key
        /// </summary>
        public string? Key { get; set; } = null;

        /// <summary>
        /// The value of the setting
        /// </summary>
        public string Value { get; set; }= "";

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public SettingSyncDetail() { }

        /// <summary>
        /// Convenience
        /// </summary>
        public SettingSyncDetail(ZiuSettingEnum setting, string? key, string? value, ulong syncLevel)
        {
            // All convenience overloads end here, so every new setting starts undeleted.
            this.Setting = setting;
            this.Key = key;
            // A null value is stored as an empty string, so Value is never null after
            // construction; a long? of null also ends up as empty.
            this.Value = value ?? "";
            // The caller's sync level is taken as given; nothing here checks it against earlier
            // levels.
            this.SyncLevel = syncLevel;
            this.Deleted = false;
        }

        /// <summary>
        /// Convenience
        /// </summary>
        public SettingSyncDetail(ZiuSettingEnum setting, string? value, ulong syncLevel)
            : this(setting, null, value, syncLevel)
        {
        }

        /// <summary>
        /// Convenience
        /// </summary>
        public SettingSyncDetail(ZiuSettingEnum setting, long? value, ulong syncLevel)
            : this(setting, null, value?.ToString(), syncLevel)
        {
        }

        /// <summary>
        /// Convenience
        /// </summary>
        public SettingSyncDetail(ZiuSettingEnum setting, bool value, ulong syncLevel)
            : this(setting, null, value.ToString(), syncLevel)
        {
        }

        /// <summary>
        /// Convenience
        /// </summary>
        public SettingSyncDetail(ZiuSettingEnum setting, string key, long value, ulong syncLevel)
            : this(setting, key, value.ToString(), syncLevel)
        {
        }

        /// <summary>
        /// Convenience
        /// </summary>
        public SettingSyncDetail(ZiuSettingEnum setting, string key, bool value, ulong syncLevel)
            : this(setting, key, value.ToString(), syncLevel)
        {
        }



        /// <summary>
        /// Convenience
        /// </summary>
        public bool KeyIs(string key)
        {
            // Case is ignored, and two null keys compare equal, so KeyIs(null) is true for a
            // setting without a key.
            return string.Compare(this.Key, key, StringComparison.OrdinalIgnoreCase)==0;
        }
    }
}

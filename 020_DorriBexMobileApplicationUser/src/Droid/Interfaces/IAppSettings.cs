/*
 * SQLite configuration plus the app guid, the device culture and the log directory name.
 */
using System;
using DorriBex.Common.SQLiteLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface IAppSettings : ISQLiteConfiguration
    {
        Guid AppGuid { get; }
        string DeviceCulture { get; }
        string LogDirectoryName { get; }
    }
}

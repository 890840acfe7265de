/*
 * Holds fixed app settings and the SQLite configuration in one singleton. It provides a constant
 * app GUID, the log directory name, the device display culture and the database file path; the
 * last two are resolved once, in the constructor.
 */
using System;
using DorriBex.Common.SQLiteLib.Interfaces;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Contexts
{
	[RegisterSingleton<IAppSettings>]
	[RegisterSingleton<ISQLiteConfiguration>]
	public class AppSettings : IAppSettings, ISQLiteConfiguration
	{
		private readonly Guid _appGuid = new Guid("{844CF15A-4D0D-41C5-95EF-481E407D884A}");
		public Guid AppGuid => _appGuid;

		public string DBFileName { get; private set; }

		public string DeviceCulture { get; private set; } = "";

		public string LogDirectoryName { get; private set; } = "Logs";

		public AppSettings()
		{
			// From https://developer.android.com/guide/topics/resources/providing-resources.html#AlternativeResources
			if (Java.Util.Locale.Category.Display != null)
			{
				this.DeviceCulture = Java.Util.Locale.GetDefault(Java.Util.Locale.Category.Display).ToCultureInfo().ToString();
			}
			// DBFileName is null when GetDatabasePath returns null. DeviceCulture stays empty when
			// the display locale category is unavailable.
			this.DBFileName = Android.App.Application.Context.GetDatabasePath("DorriBex.db")?.Path;
		}
	}
}

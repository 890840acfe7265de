using DorriBex.Common.SQLiteLib.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.Common.SQLiteLib.Extensions
{
  public static class SQLiteServiceCollectionExtensions
  {
    /// <summary>
    /// Registers the updater and the settings repository; the app registers ISQLiteConfiguration.
    /// </summary>
    public static IServiceCollection AddSQLite(this IServiceCollection services)
    {
      services.AddTransient<ISQLiteUpdater, SQLiteUpdater>();
      services.AddSingleton<ISQLiteSettingsRepository, SQLiteSettingsRepository>();
      return services;
    }
  }
}

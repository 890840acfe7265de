using System.Reflection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.SQLiteLib;
using DorriBex.Common.SQLiteLib.Interfaces;

namespace DorriBex.Common.DeviceLib.DAL
{
    /// <summary>
    /// Brings the program's database file up to date with its embedded SQL scripts, through the
    /// same updater the SQLite library uses.
    /// </summary>
    public class DBUpdater : IDBUpdater, ISQLiteConfiguration
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly IDBUpdaterConfig _config;

        public DBUpdater(ILoggerFactory loggerFactory, IDBUpdaterConfig config)
        {
            _loggerFactory = loggerFactory;
            _config = config;
        }

        public string DBFileName => _config.DBFile;

        /// <summary>
        /// Makes sure the database file's folder exists.
        /// </summary>
        public bool Initialise()
        {
            var folder = Path.GetDirectoryName(Path.GetFullPath(_config.DBFile));
            Directory.CreateDirectory(folder);
            return true;
        }

        public bool Update(Assembly assembly, string prefix)
        {
            new SQLiteUpdater(_loggerFactory.CreateLogger<SQLiteUpdater>(), this).Update(assembly, prefix);
            return true;
        }
    }
}

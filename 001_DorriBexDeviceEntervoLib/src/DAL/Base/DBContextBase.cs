using Microsoft.EntityFrameworkCore;
using DorriBex.Device.EntervoLib.Interfaces;

namespace DorriBex.Device.EntervoLib.DAL.Base
{
    /// <summary>
    /// Base context for the Oracle database; the configuration is kept so OnConfiguring can pick
    /// the SQL dialect when no options were supplied from outside.
    /// </summary>
    public class DBContextBase : DbContext
    {
        protected readonly IEntervoConfig _configuration;

        public DBContextBase(IEntervoConfig config)
        {
            _configuration = config;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Skipped when options were already passed in, for example through dependency
            // injection, so an external configuration always wins.
            if (optionsBuilder.IsConfigured == false)
            {
                // Pre-12 servers get SQL generated in the provider's oldest compatibility mode (19
                // is the oldest the served provider offers; it dropped the Oracle 11 mode).
                if (_configuration.IsPreTwelve)
                    optionsBuilder.UseOracle(_configuration.ConnectionString,
                        options => options.UseOracleSQLCompatibility(OracleSQLCompatibility.DatabaseVersion19));
                else
                    optionsBuilder.UseOracle(_configuration.ConnectionString);
            }
        }
    }
}

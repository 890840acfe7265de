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
                // Pre-12 servers get SQL generated in Oracle 11 compatibility mode; without it,
                // paging and other newer SQL would fail on those servers.
                if (_configuration.IsPreTwelve)
                    optionsBuilder.UseOracle(_configuration.ConnectionString,
                        options => options.UseOracleSQLCompatibility("11"));
                else
                    optionsBuilder.UseOracle(_configuration.ConnectionString);
            }
        }
    }
}

/*
 * Base EF Core context that keeps the injected config and, when no options were supplied from
 * outside, points the context at SQL Server with the config's connection string.
 */
using Microsoft.EntityFrameworkCore;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Commend.DAL.Base
{
    public abstract class DBContextBase : DbContext
    {
        protected readonly ICommendConfig _configuration;

        protected DBContextBase(ICommendConfig configuration)
        {
            _configuration = configuration;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseSqlServer(_configuration.ConnectionString);
            }
        }
    }
}

using System;
using Microsoft.Extensions.Logging;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Commend.DAL.Base
{
    public abstract class UnitOfWorkBase<T> : IUnitOfWorkBase where T : DBContextBase
    {
        protected T _dbContext;
        protected readonly ICommendConfig _configuration;
        private readonly ILogger _logger;

        protected UnitOfWorkBase(
            ICommendConfig configuration,
            ILogger logger
        )
        {
            _configuration = configuration;
            _logger = logger;

            CreateContext();
        }

        private void CreateContext()
        {
            // The context type must have a public constructor that takes only ICommendConfig.
            _dbContext = (T)Activator.CreateInstance(typeof(T), _configuration);
        }

        public void Dispose()
        {
            // Any transaction still open at dispose time is rolled back, so work that should be
            // kept must be committed first.
            if (_dbContext.Database.CurrentTransaction != null)
            {
                // always rollback current transaction, you'll need to commit it manually, or else you will lock the database for everyone, until the program is closed
                _dbContext.Database.CurrentTransaction.Rollback();
            }

            _dbContext.Dispose();
        }
    }
}

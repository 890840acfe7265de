/*
 * Exposes the context's queries through IUnitOfWork, passing range calls straight to the context
 * the base class created. ConnectionTest runs the server version query and logs the version on
 * success. It returns false instead of throwing when that query fails.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Device.ZIU.Commend.Commend.DAL.Base;
using DorriBex.Device.ZIU.Commend.Commend.DAL.DO;
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Commend.DAL
{
    public class UnitOfWork : UnitOfWorkBase<CommendContext>, IUnitOfWork
    {
        private readonly ILogger _logger;

        public UnitOfWork(
            ILogger logger,
            ICommendConfig config
        ) : base(config, logger)
        {
            // Kept here because the base class holds its logger privately.
            _logger = logger;
        }

        public Task<List<ConversationBuildupDO>> ConversationBuildups_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime)
        {
            return _dbContext.ConversationBuildups_Get(fromDateTime, toDateTime);
        }

        public Task<List<ConversationDO>> Conversations_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime)
        {
            return _dbContext.Conversations_Get(fromDateTime, toDateTime);
        }

        /// <summary>
        /// Any exception, including a failed connection open, is logged and turned into false; a
        /// null logger is tolerated by the null-conditional calls.
        /// </summary>
        public async Task<bool> ConnectionTest()
        {
            try
            {
                var returnValue = await _dbContext.MSSQLVersion_Get();
                _logger?.LogDebug("DB connection Tested Successfully: {version}", returnValue);

                return true;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error testing Connection");
                return false;
            }
        }
    }
}

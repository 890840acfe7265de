/*
 * Gives callers one object for reading data through an EntervoContext. Most methods pass straight
 * to query methods on the inherited _dbContext. The rest build LINQ queries over its UDBMovements,
 * GeometryLs and TariffDatas sets, and ConnectionTest turns any failure into false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using NodaTime;
using DorriBex.Device.EntervoLib.DAL.Base;
using DorriBex.Device.EntervoLib.DAL.DO;

namespace DorriBex.Device.EntervoLib.DAL
{
    public class UnitOfWork : UnitOfWorkBase<EntervoContext>, IUnitOfWork
    {
        private readonly ILogger _logger;

        /// <summary>
        /// _dbContext is not declared here, so it comes from UnitOfWorkBase, which receives the
        /// config.
        /// </summary>
        public UnitOfWork(ILogger logger, Interfaces.IEntervoConfig config) : base(config)
        {
            _logger = logger;
        }

        public async Task<List<DO.MovementDO>> GetCustomerMovements(long lastRow, List<int> facility)
        {
            return await _dbContext.Card_Movements_Get(lastRow, facility);
        }

        public async Task<long> GetCustomerMovementsLastRow(DateTime startSearch)
        {
            // Returns the lowest RowVersion among movements from startSearch up to 300 days past
            // now, so far-future dates are skipped. With no match, FirstOrDefaultAsync yields 0.
            return await _dbContext.UDBMovements.Where(m => m.TACTIONTIME >= startSearch && m.TACTIONTIME < DateTime.Now.AddDays(300)).OrderBy(m => m.RowVersion).Select(m => m.RowVersion).FirstOrDefaultAsync();
        }

        public async Task<List<DO.EventTypeDO>> EventTypes_Get(long langRef)
        {
            // Copies whatever sequence the context returns into a List.
            return (await _dbContext.EventTypes_Get(langRef)).ToList();
        }

        public async Task<List<DO.EventDO>> Events_Get(string datumFrom, string datumTo, long langRef, long skip, long take)
        {
            return (await _dbContext.Events_Get(datumFrom, datumTo, langRef, skip, take)).ToList();
        }

        public async Task<long> Events_Count(string datumFrom, string datumTo, long langRef)
        {
            return await _dbContext.Events_Count(datumFrom, datumTo, langRef);
        }

        public Task<List<TransactionDO>> Transactions_Entry_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime, long skip, long take)
        {
            // Returns the context's task directly without await, so an exception thrown before the
            // task exists reaches the caller at the call itself.
            return _dbContext.Transactions_Entry_Get(fromDateTime, toDateTime, skip, take);
        }

        public Task<List<TransactionDO>> Transactions_Exit_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime, long skip, long take)
        {
            return _dbContext.Transactions_Exit_Get(fromDateTime, toDateTime, skip, take);
        }

        public Task<List<PaymentDO>> Payments_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime)
        {
            return _dbContext.Payments_Get(fromDateTime, toDateTime);
        }

        public async Task<long> Entervo_LanguageRef()
        {
            return await _dbContext.Entervo_LanguageRef();
        }

        public async Task<bool> ConnectionTest()
        {
            try
            {
                // Reads the Oracle version as a probe. Any exception is logged and reported as
                // false rather than thrown, and a null logger is tolerated.
                string version = await _dbContext.OracleVersion_Get();
                _logger?.LogDebug("DB connection Tested Successfully: {Version}", version);
                return true;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error testing Connection");
                return false;
            }
        }

        public Task<List<GeometryLDO>> Facilities_GetAll()
        {
            // SDEVTYPE 95 or 82 selects facilities, and Devices_GetAll takes the complement.
            return _dbContext.GeometryLs.Where(x => x.SDEVTYPE == 95 || x.SDEVTYPE == 82).ToListAsync();
        }

        public Task<List<GeometryLDO>> Devices_GetAll()
        {
            // Under EF Core's default null semantics, rows with a null SDEVTYPE fall here, so the
            // two lists together hold every row once.
            return _dbContext.GeometryLs.Where(x => x.SDEVTYPE != 95 && x.SDEVTYPE != 82).ToListAsync();
        }

        public Task<List<TariffDataDO>> Tariffs_GetAll()
        {
            // Select(x => x) passes each row through unchanged, and the whole table is loaded.
            return _dbContext.TariffDatas.Select(x => x).ToListAsync();
        }
    }
}

/*
 * Async query contract that a concrete unit of work fulfils on top of IUnitOfWorkBase, returning
 * lists of data objects for movements, events, transactions, geometry, tariffs and payments, plus
 * a language reference and a connection test.
 */
using DorriBex.Device.EntervoLib.DAL.Base;
using DorriBex.Device.EntervoLib.DAL.DO;

namespace DorriBex.Device.EntervoLib.DAL
{
    public interface IUnitOfWork : IUnitOfWorkBase
    {
        Task<long> GetCustomerMovementsLastRow(DateTime startSearch);
        Task<List<MovementDO>> GetCustomerMovements(long lastRow, List<int> facility);
        Task<List<EventTypeDO>> EventTypes_Get(long langRef);
        /// <summary>
        /// Events_Get pages with skip and take and takes its date range as strings; Events_Count
        /// takes the same range and language reference without paging, so the two can be paired to
        /// get a total.
        /// </summary>
        Task<List<EventDO>> Events_Get(string datumFrom, string datumTo, long langRef, long skip, long take);
        Task<long> Events_Count(string datumFrom, string datumTo, long langRef);
        Task<long> Entervo_LanguageRef();
        Task<bool> ConnectionTest();

        Task<List<TransactionDO>> Transactions_Entry_Get(NodaTime.LocalDateTime fromDateTime, NodaTime.LocalDateTime toDateTime, long skip, long take);
        Task<List<TransactionDO>> Transactions_Exit_Get(NodaTime.LocalDateTime fromDateTime, NodaTime.LocalDateTime toDateTime, long skip, long take);
        Task<List<GeometryLDO>> Facilities_GetAll();
        Task<List<GeometryLDO>> Devices_GetAll();
        Task<List<TariffDataDO>> Tariffs_GetAll();
        Task<List<PaymentDO>> Payments_Get(NodaTime.LocalDateTime fromDateTime, NodaTime.LocalDateTime toDateTime);
    }
}

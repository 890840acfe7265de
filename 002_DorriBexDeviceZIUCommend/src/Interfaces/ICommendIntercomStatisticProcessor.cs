/*
 * Statistic processor: Initialise, plus a history run over a local date-time range that returns an
 * ImportResultModel.
 */
using System.Threading.Tasks;
using NodaTime;
using DorriBex.Device.ZIU.Commend.Models;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface ICommendIntercomStatisticProcessor
    {
        void Initialise();
        Task<ImportResultModel> ProcessHistory(LocalDateTime fromDateTime, LocalDateTime toDateTime);
    }
}

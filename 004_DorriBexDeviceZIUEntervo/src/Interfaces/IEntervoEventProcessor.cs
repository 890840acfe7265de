/*
 * Declares Initialise and an async ProcessHistory over a LocalDateTime range, from fromDateTime to
 * toDateTime, returning an ImportResultModel.
 */
using NodaTime;
using System.Threading.Tasks;
using DorriBex.Device.ZIU.Entervo.Model;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoEventProcessor
    {
        void Initialise();

        Task<ImportResultModel> ProcessHistory(LocalDateTime fromDateTime, LocalDateTime toDateTime);
    }
}

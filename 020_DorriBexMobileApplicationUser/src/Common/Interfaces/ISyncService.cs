/*
 * Sync in blocking form, which returns success, or in task form.
 */
using System.Threading.Tasks;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ISyncService
    {
        bool Sync();
        Task SyncAsync();
    }
}

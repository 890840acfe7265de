/*
 * Declares Initialise plus Sync_Data and Sync_Success, both taking a SyncContext from the
 * EntervoSync services namespace.
 */
using DorriBex.Device.ZIU.Entervo.Services.EntervoSync;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoSyncService
    {
        void Initialise();

        void Sync_Data(SyncContext context);
        void Sync_Success(SyncContext context);
    }
}

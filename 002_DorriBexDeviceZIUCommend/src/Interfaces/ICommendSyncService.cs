/*
 * Sync service: Initialise, then data and success steps that each take a SyncContext.
 */
using DorriBex.Device.ZIU.Commend.Services.CommendSync;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface ICommendSyncService
    {
        void Initialise();
        void Sync_Data(SyncContext context);
        void Sync_Success(SyncContext context);
    }
}

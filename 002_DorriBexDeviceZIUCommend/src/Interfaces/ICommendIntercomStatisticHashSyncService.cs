/*
 * Hash sync service with Initialise and normal or forced sync triggers, each optionally taking an
 * Action.
 */
using System;

namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface ICommendIntercomStatisticHashSyncService
    {
        void Initialise();
        void SyncNow();
        void SyncNow(Action action);
        void SyncNow_Force();
        void SyncNow_Force(Action action);
    }
}

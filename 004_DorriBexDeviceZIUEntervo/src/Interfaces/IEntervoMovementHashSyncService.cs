/*
 * Declares Initialise and sync triggers, plain and forced, each with an optional Action overload.
 */
using System;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoMovementHashSyncService
    {
        void Initialise();
        void SyncNow();
        void SyncNow(Action action);
        void SyncNow_Force();
        void SyncNow_Force(Action action);
    }
}

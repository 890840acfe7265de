/*
 * Declares Initialise plus normal and forced sync calls, each optionally taking an Action.
 */
using System;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoEventHashSyncService
    {
        void Initialise();
        void SyncNow();
        void SyncNow(Action action);
        void SyncNow_Force();
        void SyncNow_Force(Action action);
    }
}

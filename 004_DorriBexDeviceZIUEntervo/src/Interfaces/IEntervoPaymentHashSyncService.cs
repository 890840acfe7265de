/*
 * Declares Initialise and normal and forced SyncNow calls, each with an optional Action parameter.
 */
using System;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface IEntervoPaymentHashSyncService
    {
        void Initialise();
        void SyncNow();
        void SyncNow(Action action);
        void SyncNow_Force();
        void SyncNow_Force(Action action);
    }
}

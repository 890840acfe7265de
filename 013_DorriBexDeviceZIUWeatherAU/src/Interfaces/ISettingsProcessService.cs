/*
 * Contract that processes a list of SettingSyncDetail items in one call.
 */
using System.Collections.Generic;
using DorriBex.Common.ZIULib.Messages;

namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface ISettingsProcessService
    {
        void Process(List<SettingSyncDetail> items);
    }
}

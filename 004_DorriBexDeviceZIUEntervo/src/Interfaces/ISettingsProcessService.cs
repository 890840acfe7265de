/*
 * Declares one method that processes a list of SettingSyncDetail items.
 */
using DorriBex.Common.ZIULib.Messages;
using System.Collections.Generic;

namespace DorriBex.Device.ZIU.Entervo.Interfaces
{
    public interface ISettingsProcessService
    {
        void Process(List<SettingSyncDetail> items);
    }
}

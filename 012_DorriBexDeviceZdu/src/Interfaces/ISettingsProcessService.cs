/*
 * Applies a batch of synced setting details in one call.
 */
using DorriBex.Common.ZduLib.Messages;

namespace DorriBex.Device.Zdu.Interfaces;

public interface ISettingsProcessService
{
    void Process(List<SettingSyncDetail> items);
}

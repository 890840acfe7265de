using DorriBex.Common.Device.TransportLib.Messages.Base;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.ZIULib.Messages.DataV1;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoSync;

/// <summary>
/// Per-batch state: remaining byte budget, the outgoing request, and whether the host should come
/// back for more.
/// </summary>
public class SyncContext
{
    private readonly ICustomSerialization _customSerialization;
    private long _sizeLeft;
    public bool HasMoreData { get; private set; } = false;
    public DataPushV1RequestMessage Request = new();
    public readonly int SyncObjectCount;

    public SyncContext(int maxObjectLength, int syncObjectCount, ICustomSerialization customSerialization)
    {
        _sizeLeft = maxObjectLength;
        SyncObjectCount = syncObjectCount;
        _customSerialization = customSerialization;
    }

    /// <summary>
    /// Determines if the object will fit into the packet and allow addition without exceeding max packet size.
    /// 
    /// If it wont fit then flag that we have more data to send and return false.
    /// 
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    public bool CanFitMessage(DeviceMessageBase message)
    {
        // Measured with the same serializer used for the request, so the budget counts serialized
        // bytes. Envelope overhead is not counted.
        var sizeCheck = _customSerialization.SerializeObject(message).Length;
        // An exact fit is allowed: with 100 bytes left, a 100-byte message fits and leaves 0.
        if ((_sizeLeft - sizeCheck) < 0)
        {
            // A rejected message means data is left over, so the flag is set here even before
            // Sync_Success runs.
            HasMoreData = true;
            return false;
        }

        //deduct used space
        _sizeLeft -= sizeCheck;
        return true;
    }

    /// <summary>
    /// Indicate to host server there is more data to process and to come back for more.
    /// </summary>
    public void HasMoreData_Set()
    {
        HasMoreData = true;
    }
}

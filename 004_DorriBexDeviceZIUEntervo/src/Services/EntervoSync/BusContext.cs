using DorriBex.Common.DeviceLib.DAL.Base;
using DorriBex.Common.IotLib.IotObjects;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.ZIULib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services.EntervoSync;

/// <summary> <para>The goal of this class is to collect messages</para></summary>
/// <typeparam name="D">The type parameter.</typeparam>
/// <typeparam name="BC">The type parameter.</typeparam>
/// <typeparam name="BI">The type parameter.</typeparam>
public class BusContext<D, BC, BI>
    where D : DBBase
    where BC : IBusObjectCollection<BI>, new()
    where BI : IotBusObjectBase
{
    /// <summary>The custom serialization</summary>
    private readonly ICustomSerialization _customSerialization;
    /// <summary>
    /// Remaining byte budget for this batch. It starts at maxObjectLength and never goes below
    /// zero.
    /// </summary>
    private long _sizeLeft;
    public List<D> SentItems { get; private set; } = [];
    public BC BusCollection { get; private set; } = new();

    /// <summary> Initialises a new instance of the <see cref="BusContext{D,BC,BI}" /> class.</summary>
    /// <param name="maxObjectLength">Length of the maximum object.</param>
    /// <param name="customSerialization">The custom serialization.</param>
    public BusContext(int maxObjectLength, ICustomSerialization customSerialization)
    {
        _sizeLeft = maxObjectLength;
        _customSerialization = customSerialization;
    }
    public bool AddMessage(BI message, D item)
    {
        var ser = _customSerialization.SerializeObject(message);
        // A message that would overrun the budget is rejected and nothing is recorded. For
        // example, with 100 left, a 100-length message fits and leaves 0, but a 101-length one
        // does not.
        if (_sizeLeft - ser.Length < 0)
            return false;

        _sizeLeft -= ser.Length;
        // SentItems and BusCollection grow together, so the source items match the messages that
        // were sent.
        SentItems.Add(item);
        BusCollection.Items.Add(message);
        return true;
    }
}

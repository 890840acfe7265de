using System.Collections.Generic;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.Interfaces
{
    /// <summary>
    /// Message with list of payloads
    /// </summary>
    public interface IBusObjectCollection<I> where I : IotBusObjectBase
    {
        /// <summary>
        /// The bus objects
        /// </summary>
        List<I> Items { get; }

    }
}

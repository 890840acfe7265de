using DorriBex.Common.DeviceLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Contexts
{
    /// <summary>
    /// One per scope: starts with a new id, which a correlated scope may replace with its parent's.
    /// </summary>
    public class CorrelationContext : ICorrelationContext
    {
        public string Id { get; private set; } = Guid.NewGuid().ToString("N");

        public void Id_Set(string newId)
        {
            Id = newId;
        }
    }
}

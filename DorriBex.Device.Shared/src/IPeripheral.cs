namespace DorriBex.Device.Shared
{
    /// <summary>
    /// A GPIO board: numbered inputs that report their level to a bound handler, and numbered
    /// outputs (relays) that can be pulsed.
    /// </summary>
    public interface IPeripheral
    {
        /// <summary>
        /// The handler is called with true when the input goes on and false when it goes off.
        /// </summary>
        void InputBind(int input, Action<bool> handler);

        /// <summary>
        /// One bit per input, input 1 in bit 0.
        /// </summary>
        byte InputStateCurrent { get; }

        void OutputPulse(int output, int durationMS);
    }
}

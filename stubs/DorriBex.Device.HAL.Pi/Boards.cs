// Stand-in for the GPIO boards of DorriBex.Device.HAL.Pi (PiFace, Automation HAT), which are not on
// this machine. Output pulses are written to the console. An input is pressed by creating a file
// named after its number in the folder $DORRIBEX_GPIO_DIR (default /tmp/dorribex-gpio), e.g.
// `touch /tmp/dorribex-gpio/2`: the board reports the input on, deletes the file and reports it off
// at the next poll (100 ms later).
using DorriBex.Device.Shared;

namespace DorriBex.Device.HAL.Pi
{
    public static class Utilities
    {
        /// <summary>
        /// No hardware to probe here: the board named by $DORRIBEX_PERIPHERAL, else PiFace.
        /// </summary>
        public static string DetectDevice() => Environment.GetEnvironmentVariable("DORRIBEX_PERIPHERAL") ?? "PiFace";
    }
}

namespace DorriBex.Device.HAL.Pi.Peripherals
{
    public class PiFace() : StandInBoard("PiFace");

    public class AutomationHat() : StandInBoard("AutomationHat");

    public abstract class StandInBoard : IPeripheral
    {
        private readonly string _name;
        private readonly string _folder = Environment.GetEnvironmentVariable("DORRIBEX_GPIO_DIR") ?? "/tmp/dorribex-gpio";
        private readonly Dictionary<int, Action<bool>> _handlers = new();
        private int _state;

        protected StandInBoard(string name)
        {
            _name = name;
            Directory.CreateDirectory(_folder);
            Console.WriteLine($"[{_name}] press input N with: touch {_folder}/N");
            new Thread(() => { while (true) { Poll(); Thread.Sleep(100); } }) { IsBackground = true }.Start();
        }

        public byte InputStateCurrent => (byte)_state;

        public void InputBind(int input, Action<bool> handler)
        {
            lock (_handlers)
                _handlers[input] = handler;
        }

        public void OutputPulse(int output, int durationMS)
        {
            Console.WriteLine($"[{_name}] output {output} on for {durationMS} ms");
            Task.Delay(durationMS).ContinueWith(_ => Console.WriteLine($"[{_name}] output {output} off"));
        }

        private void Poll()
        {
            for (var input = 1; input <= 8; input++)
            {
                var file = Path.Combine(_folder, input.ToString());
                var on = File.Exists(file);
                if (on)
                    File.Delete(file);
                var bit = 1 << (input - 1);
                if (on == ((_state & bit) != 0))
                    continue;
                _state ^= bit;
                Console.WriteLine($"[{_name}] input {input} {(on ? "on" : "off")}");
                Action<bool> handler;
                lock (_handlers)
                    _handlers.TryGetValue(input, out handler);
                try { handler?.Invoke(on); }
                catch (Exception ex) { Console.WriteLine($"[{_name}] input {input} handler failed: {ex.Message}"); }
            }
        }
    }
}

// Stand-in for a BLED112 BLE dongle (not on this machine): a pseudo-terminal speaking the frames that
// 011's BLED112Controller writes and reads. It answers version and MAC, reports its advertisement when
// told to broadcast, and prints what the unit sends (door responses, power, disconnects). A line
// "<DorriBexId> [rssi]" on stdin plays a phone: it connects and sends its id encrypted with this
// dongle's MAC (003 DoorBluetoothEncryptionProvider.EncryptV1).
// Usage: dotnet DorriBex.Dongle.dll [--mac 00:07:80:00:00:01] [--link /dev/ttyACM9] [--version text]
using System.Runtime.InteropServices;
using System.Text;
using DorriBex.Common.BluetoothTransportLib.Providers;

var mac = Arg("--mac", "00:07:80:00:00:01").ToUpperInvariant();
var link = Arg("--link", null);
var version = Arg("--version", "BLED112 stand-in 1.0");
string[] responses = ["", "id received", "open", "refused", "refused (presence)"];
byte[] advertisement = null;

int master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
grantpt(master);
unlockpt(master);
var path = Marshal.PtrToStringAnsi(ptsname(master));
var termios = new byte[256];
tcgetattr(master, termios);
cfmakeraw(termios);
tcsetattr(master, 0, termios);
open(path, 2 | 0x100); // held open, so the pty stays up while the unit opens and closes it
if (link != null)
{
    File.Delete(link);
    File.CreateSymbolicLink(link, path);
}
using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, _ => Unlink());
using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, _ => Unlink());
Log($"pseudo-terminal {path}{(link == null ? "" : " linked as " + link)}; type a DorriBexId to send it from a phone");

new Thread(ReadUnit) { IsBackground = true }.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length == 0 || !long.TryParse(parts[0], out var id))
        continue;
    var rssi = parts.Length > 1 ? double.Parse(parts[1]) : -60;
    Log($"phone connects and sends DorriBexId {id}");
    Send(0x12, [0x66, 0x55, 0x44, 0x33, 0x22, 0x11]); // ConnectionData: the phone's address
    Send(0x14, new DoorBluetoothEncryptionProvider().EncryptV1(mac, id, rssi)); // DorriBexId
}
Thread.Sleep(Timeout.Infinite);

void ReadUnit()
{
    var buffer = new byte[512];
    var queue = new List<byte>();
    byte[] framed = [0x13, 0x15, 0x17, 0x1A, 0x1E, 0x2B, 0x2C]; // commands with a length and data
    while (true)
    {
        var n = (int)read(master, buffer, buffer.Length);
        if (n <= 0)
        {
            Thread.Sleep(100);
            continue;
        }
        queue.AddRange(buffer[..n]);
        while (queue.Count > 0)
        {
            var command = queue[0];
            var withData = framed.Contains(command);
            if (withData && (queue.Count < 2 || queue.Count < 2 + queue[1]))
                break;
            var data = withData ? queue.GetRange(2, queue[1]).ToArray() : [];
            queue.RemoveRange(0, withData ? 2 + data.Length : 1);
            Command(command, data);
        }
    }
}

void Command(byte command, byte[] data)
{
    switch (command)
    {
        case 0x10: Send(0x10, Encoding.ASCII.GetBytes(version)); break;
        case 0x11: Send(0x11, mac.Split(':').Reverse().Select(x => Convert.ToByte(x, 16)).ToArray()); break;
        case 0x12:
            Log("broadcasting DorriBex");
            if (advertisement != null) // Broadcasting: flags, then the manufacturer data (0x17 long, type 0xFF)
                Send(0x19, [0x02, 0x01, 0x06, 0x00, 0x00, 0x17, 0xFF, .. advertisement]);
            break;
        case 0x13: advertisement = data; Log("advertisement updated"); break;
        case 0x14: Log("broadcasting beacon"); break;
        case 0x16: Log("broadcasting fast"); break;
        case 0x17: Log($"door response {data[0]} ({(data[0] < responses.Length ? responses[data[0]] : "?")})"); break;
        case 0x18: Log("unit disconnects the phone"); Send(0x16, []); break;
        case 0x2B: Log($"power {data[0]}"); break;
        default: Log($"command 0x{command:X2} {Convert.ToHexString(data)}"); break;
    }
}

void Send(byte result, byte[] data) => write(master, [result, (byte)data.Length, .. data, 0xFF], data.Length + 3);

void Unlink()
{
    if (link != null)
        File.Delete(link);
}

void Log(string text) => Console.WriteLine($"[dongle {mac}] {text}");

string Arg(string name, string fallback)
{
    var i = Array.IndexOf(args, name);
    return i >= 0 && i + 1 < args.Length ? args[i + 1] : fallback;
}

[DllImport("libc")] static extern int posix_openpt(int flags);
[DllImport("libc")] static extern int grantpt(int fd);
[DllImport("libc")] static extern int unlockpt(int fd);
[DllImport("libc")] static extern IntPtr ptsname(int fd);
[DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
[DllImport("libc")] static extern void cfmakeraw(byte[] termios);
[DllImport("libc")] static extern int tcsetattr(int fd, int actions, byte[] termios);
[DllImport("libc")] static extern int open(string path, int flags);
[DllImport("libc")] static extern nint read(int fd, byte[] buffer, nint count);
[DllImport("libc")] static extern nint write(int fd, byte[] buffer, nint count);

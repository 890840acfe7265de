// Stand-in for a BLED112 BLE dongle (not on this machine): a pseudo-terminal speaking the frames that
// 011's BLED112Controller writes and reads. It answers version and MAC, reports its advertisement when
// told to broadcast, and prints what the unit sends (door responses, power, disconnects). A line
// "<DorriBexId> [rssi]" on stdin plays a phone: it connects and sends its id encrypted with this
// dongle's MAC (003 DoorBluetoothEncryptionProvider.EncryptV1).
// It is also on the air it shares with the phone's Bluetooth in stubs/Android (see Bluetooth.cs there): in the
// folder $DORRIBEX_AIR (default /tmp/dorribex-air), while it broadcasts DorriBex with the advertisement the unit
// gave it, the file "<MAC>.device" describes it (flags, service 0666 - the door service - and the unit's bytes as
// manufacturer data; its GATT service 0666 with D00F, BEEF and DEAD), and a phone connects to "<MAC>.sock"
// (lines "<characteristic> <hex>"). A phone connecting is reported to the unit with its address, what it writes
// to D00F as its DorriBexId data; the unit's responses reach it as BEEF notifications, its token on DEAD, and the
// unit's disconnect closes the connection.
// Usage: dotnet DorriBex.Dongle.dll [--mac 00:07:80:00:00:01] [--link /dev/ttyACM9] [--version text]
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Text;
using DorriBex.Common.BluetoothTransportLib.Providers;

var mac = Arg("--mac", "00:07:80:00:00:01").ToUpperInvariant();
var link = Arg("--link", null);
var version = Arg("--version", "BLED112 stand-in 1.0");
string[] responses = ["", "id received", "open", "refused", "refused (presence)"];
byte[] advertisement = null;
var broadcasting = false;
var air = Environment.GetEnvironmentVariable("DORRIBEX_AIR") ?? "/tmp/dorribex-air";
var described = Path.Combine(air, mac + ".device");
var socketPath = Path.Combine(air, mac + ".sock");
Socket phone = null;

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
Directory.CreateDirectory(air);
var listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
File.Delete(socketPath);
listener.Bind(new UnixDomainSocketEndPoint(socketPath));
File.SetUnixFileMode(socketPath, (UnixFileMode)0x1B6); // 0666: a phone run by any user connects
listener.Listen();
new Thread(AcceptPhones) { IsBackground = true }.Start();
using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, _ => Unlink());
using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, _ => Unlink());
Log($"pseudo-terminal {path}{(link == null ? "" : " linked as " + link)}, on the air in {air}; type a DorriBexId to send it from a phone");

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

void AcceptPhones()
{
    while (true)
    {
        var socket = listener.Accept();
        if (Interlocked.CompareExchange(ref phone, socket, null) != null)
        {
            socket.Dispose(); // one connection at a time
            continue;
        }
        Log("phone connects over the air");
        Send(0x12, [0x66, 0x55, 0x44, 0x33, 0x22, 0x11]); // ConnectionData: the phone's address
        new Thread(() => ReadPhone(socket)) { IsBackground = true }.Start();
    }
}

void ReadPhone(Socket socket)
{
    try
    {
        using var reader = new StreamReader(new NetworkStream(socket));
        for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
            if (line.Split(' ') is [var characteristic, var value])
            {
                Log($"phone writes {characteristic} {value}");
                if (characteristic.Equals("d00f", StringComparison.OrdinalIgnoreCase))
                    Send(0x14, Convert.FromHexString(value)); // DorriBexId
            }
    }
    catch (Exception e) when (e is IOException or ObjectDisposedException) { }
    if (Interlocked.CompareExchange(ref phone, null, socket) == socket)
    {
        Log("phone disconnects");
        Send(0x16, []); // Disconnected
    }
}

void Notify(string characteristic, byte[] data)
{
    try { phone?.Send(Encoding.ASCII.GetBytes($"{characteristic} {Convert.ToHexString(data)}\n")); }
    catch (Exception e) when (e is SocketException or ObjectDisposedException) { }
}

// On the air while broadcasting DorriBex with the unit's advertisement: written whole, then moved in.
void OnAir()
{
    if (!broadcasting || advertisement == null)
    {
        File.Delete(described);
        return;
    }
    byte[] ad = [0x02, 0x01, 0x06, 0x03, 0x02, 0x66, 0x06, (byte)(advertisement.Length + 1), 0xFF, .. advertisement];
    File.WriteAllText(described + ".new", $"advertisement {Convert.ToHexString(ad)}\nservice 0666 d00f beef dead\n");
    File.Move(described + ".new", described, true);
}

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
            broadcasting = true;
            OnAir();
            if (advertisement != null) // Broadcasting: flags, then the manufacturer data (0x17 long, type 0xFF)
                Send(0x19, [0x02, 0x01, 0x06, 0x00, 0x00, 0x17, 0xFF, .. advertisement]);
            break;
        case 0x13: advertisement = data; Log("advertisement updated"); OnAir(); break;
        case 0x14: Log("broadcasting beacon"); broadcasting = false; OnAir(); break;
        case 0x16: Log("broadcasting fast"); break;
        case 0x17:
            Log($"door response {data[0]} ({(data[0] < responses.Length ? responses[data[0]] : "?")})");
            Notify("beef", data);
            break;
        case 0x18:
            Log("unit disconnects the phone");
            Interlocked.Exchange(ref phone, null)?.Dispose();
            Send(0x16, []);
            break;
        case 0x1E: Log($"token {Convert.ToHexString(data)}"); Notify("dead", data); break;
        case 0x2B: Log($"power {data[0]}"); break;
        default: Log($"command 0x{command:X2} {Convert.ToHexString(data)}"); break;
    }
}

void Send(byte result, byte[] data) => write(master, [result, (byte)data.Length, .. data, 0xFF], data.Length + 3);

void Unlink()
{
    if (link != null)
        File.Delete(link);
    File.Delete(described);
    File.Delete(socketPath);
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

// Stand-in for RJCP.IO.Ports.SerialPortStream (the RJCP SerialPortStream package is not served
// here): only the members the Zdu's Serial/SerialPort.cs calls, over System.IO.Ports.
namespace RJCP.IO.Ports
{
    /// <summary>
    /// Only None here; RJCP also has Odd, Even, Mark and Space.
    /// </summary>
    public enum Parity { None }

    /// <summary>
    /// Only One here; RJCP also has One5 and Two.
    /// </summary>
    public enum StopBits { One }

    public class SerialPortStream : IDisposable
    {
        private readonly System.IO.Ports.SerialPort _port;

        public SerialPortStream(string port, int baud, int data, Parity parity, StopBits stopbits)
        {
            _port = new System.IO.Ports.SerialPort(port, baud, Enum.Parse<System.IO.Ports.Parity>(parity.ToString()), data,
                Enum.Parse<System.IO.Ports.StopBits>(stopbits.ToString()));
        }

        public bool IsOpen => _port.IsOpen;

        public void Open() => _port.Open();

        public IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state) =>
            _port.BaseStream.BeginRead(buffer, offset, count, callback, state);

        public int EndRead(IAsyncResult asyncResult) => _port.BaseStream.EndRead(asyncResult);

        public void Write(byte[] buffer, int offset, int count) => _port.BaseStream.Write(buffer, offset, count);

        public void Close() => _port.Close();

        public void Dispose() => _port.Dispose();
    }
}

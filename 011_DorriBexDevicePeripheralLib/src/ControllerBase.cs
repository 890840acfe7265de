using System.Threading;

namespace DorriBex.Device.PeripheralLib
{
    /// <summary>
    /// Base of the controllers that talk over an ITransport. _getResponse sends a request and waits
    /// for its reply (byte 0 is the response opcode 0x80, byte 1 the request's opcode); every other
    /// message goes to _processMessage.
    /// </summary>
    public abstract class ControllerBase
    {
        private const byte ResponseOpCode = 0x80;
        private const int ResponseTimeoutMS = 1000;

        protected readonly ITransport _transport;
        private readonly object _requestLock = new object();
        private readonly ManualResetEventSlim _responseReceived = new ManualResetEventSlim(false);
        private readonly byte[] _responseBuffer;
        private int _responseLength;
        private int _awaitedOpCode = -1;

        /// <summary>
        /// A reply longer than bufferSize is cut to bufferSize bytes.
        /// </summary>
        protected ControllerBase(ITransport transport, int bufferSize)
        {
            _transport = transport;
            _responseBuffer = new byte[bufferSize];
            _transport.RegisterResponse(_messageReceived);
        }

        /// <summary>
        /// One request at a time; throws TimeoutException when no reply comes within a second.
        /// </summary>
        protected byte[] _getResponse(byte[] cmd)
        {
            lock (_requestLock)
            {
                _responseReceived.Reset();
                _awaitedOpCode = cmd[0];
                _transport.SendData(cmd);
                var received = _responseReceived.Wait(ResponseTimeoutMS);
                _awaitedOpCode = -1;
                if (!received)
                    throw new TimeoutException($"No response to opcode 0x{cmd[0]:X2}");
                return _responseBuffer[.._responseLength];
            }
        }

        protected abstract void _processMessage(byte[] data);

        private void _messageReceived(byte[] data)
        {
            if (data.Length > 1 && data[0] == ResponseOpCode && data[1] == _awaitedOpCode)
            {
                _responseLength = Math.Min(data.Length, _responseBuffer.Length);
                Buffer.BlockCopy(data, 0, _responseBuffer, 0, _responseLength);
                _awaitedOpCode = -1;
                _responseReceived.Set();
            }
            else
            {
                _processMessage(data);
            }
        }
    }
}

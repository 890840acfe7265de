/*
 * Drives a dongle over an ISerialPort and implements IDongleDevice using one-byte codes from
 * SerialCommand. An outgoing command is either a bare code or, through SendCommand, a code
 * followed by a length byte and a payload. Incoming bytes are collected in a 1024-byte buffer and
 * split into frames of result code, length, payload and a closing 0xFF. Each payload goes to
 * ProcessResult, which updates properties and raises events. The ping timer sends version requests
 * and each version result lowers the outstanding count; the test fails once the count passes ten.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Timers;
using DorriBex.Device.PeripheralLib.DorriBex;

namespace DorriBex.Device.PeripheralLib.Bluetooth.BLED112
{
    public class BLED112Controller : IDongleDevice
    {
        private ISerialPort _portConnection;
        /// <summary>
        /// Holds received bytes until a whole frame is present, so frames split across reads are
        /// joined.
        /// </summary>
        private byte[] _receivedBuffer;
        /// <summary>
        /// Number of valid bytes at the start of _receivedBuffer.
        /// </summary>
        private int _receivedBufferUsed;

        private Timer _pingTimer;
        private bool _pingTimerRunning;
        /// <summary>
        /// Version requests sent by the ping timer minus version results received while it runs.
        /// </summary>
        private int _pingCount;

        /// <summary>
        /// MACs already reported through BroadcasterFound. It is never cleared, so each broadcaster
        /// is reported once for the life of the controller.
        /// </summary>
        private List<string> _deviceList;

        public string MacAddress { get; private set; }
        public string Version { get; private set; }
        public bool Connected { get; private set; }
        public string Port => "Remove this property if not used";

        public DeviceDetails DeviceDetails { get; private set; }


        public event PingTestFailedEvent PingTestFailed;
        public event DongleDeviceConnectionEvent ClientConnected;
        public event DongleDeviceEvent BroadcastingDetails;
        public event DongleDeviceEvent ClientDisconnected;
        public event DongleDeviceDataEvent ClientDorriBexId;
        public event DongleDeviceAddressEvent DeviceDiscovered;
        public event DongleDeviceBroadcasterFoundEvent BroadcasterFound;
        public event DongleDeviceFoundEvent DorriBexDongleFound;
        public event DongleDeviceLogEvent LogMessage;

        public BLED112Controller(ISerialPort port)
        {
            _deviceList = new List<string>();

            _receivedBuffer = new byte[1024];
            _receivedBufferUsed = 0;
            Connected = false;

            _portConnection = port;
            // Subscribing before StartRead and before the first requests ensures the version and
            // MAC replies are caught by the handler.
            _portConnection.SerialDataReceived += Port_SerialDataReceived;
            _portConnection.StartRead();

            // The two sleeps block the constructor for about 200 ms.
            System.Threading.Thread.Sleep(100);
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.GetVersion });
            System.Threading.Thread.Sleep(100);
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.GetMacAddress });

            _pingTimerRunning = false;
        }

        public void CloseConnection()
        {
            _portConnection.Close();
        }

        public void RebootDFU()
        {
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.DFU_Update });
            // Unsubscribes, closes and drops the port. Later calls that write to it fail, so a new
            // controller is needed.
            _portConnection.SerialDataReceived -= Port_SerialDataReceived;
            _portConnection.Close();
            _portConnection = null;
        }

        public void ResetDevice()
        {
            // Unlike RebootDFU, keeps the closed port reference.
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.Reboot });
            _portConnection.SerialDataReceived -= Port_SerialDataReceived;
            _portConnection.Close();
        }

        public void BroadcastDorriBex()
        {
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.BroadcastDorriBex });
        }

        public void BroadcastBeacon()
        {
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.BroadcastBeacon });
        }

        public void BroadcastFast()
        {
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.BroadcastSpeed });
        }

        public void GetConnection()
        {
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.GetConnection });
        }

        public void ScanDevices(bool enable)
        {
            byte onoff = (enable) ? (byte)0x01 : (byte)0x00;
            // Byte 1 is the payload length, matching SendCommand's layout. Enable gives 15 01 01;
            // the two-argument overload sends 15 02 with two payload bytes.
            _portConnection.WriteData(new byte[] { (byte)SerialCommand.ScanningControl, 0x01, onoff });
        }

        public void ScanDevices(bool enable, bool scanEDDD)
        {
            byte onoff = (enable) ? (byte)0x01 : (byte)0x00;
            byte scanMode = (scanEDDD) ? (byte)0x01 : (byte)0x00;

            _portConnection.WriteData(new byte[] { (byte)SerialCommand.ScanningControl, 0x02, onoff, scanMode });
        }

        public void ScanDetail(string macAddress)
        {
            // Reverses the text order, so "AA:BB:CC:DD:EE:FF" becomes FF EE DD CC BB AA, the order
            // ProcessResult reads addresses in. Fewer than six parts throws
            // IndexOutOfRangeException, and non-hex text throws FormatException.
            byte[] addr = new byte[6];
            string[] split = macAddress.Split(':');
            addr[5] = byte.Parse(split[0], System.Globalization.NumberStyles.HexNumber);
            addr[4] = byte.Parse(split[1], System.Globalization.NumberStyles.HexNumber);
            addr[3] = byte.Parse(split[2], System.Globalization.NumberStyles.HexNumber);
            addr[2] = byte.Parse(split[3], System.Globalization.NumberStyles.HexNumber);
            addr[1] = byte.Parse(split[4], System.Globalization.NumberStyles.HexNumber);
            addr[0] = byte.Parse(split[5], System.Globalization.NumberStyles.HexNumber);

            SendCommand(SerialCommand.ScanDetails, addr);
        }

        public void DisconnectClient()
        {
            // Connected is set only by ConnectionData results, so nothing is sent before a client
            // is reported.
            if (Connected)
                _portConnection.WriteData(new byte[] { (byte)SerialCommand.Disconnect });
        }

        public void SendResponse(string value)
        {
            // Sends all UTF-8 bytes of value after a one-byte length.
            SendCommand(SerialCommand.RespondCode, Encoding.UTF8.GetBytes(value));
        }

        public void SendResponse(byte value)
        {
            SendCommand(SerialCommand.RespondCode, new byte[] { value });
        }

        public void SendToken(byte[] data)
        {
            // Any other length throws before anything is written.
            if (data.Length != 18)
                throw new Exception("Response token must be 18 characters long");
            SendCommand(SerialCommand.ResponseToken, data);
        }

        public void UpdateBroadcast(byte[] data)
        {
            SendCommand(SerialCommand.UpdateBroadcast, data);
        }

        public void EnablePingTest(int interval)
        {
            if (_pingTimerRunning)
                return;
            _pingTimerRunning = true;

            if (_pingTimer == null)
            {
                _pingTimer = new Timer(interval);
                _pingTimer.Elapsed += PingPulse_Elapsed;
                _pingTimer.AutoReset = true;
            }

            // The count restarts at zero on each enable, but the interval is used only when the
            // timer is first created.
            _pingCount = 0;
            _pingTimer.Enabled = true;
        }

        public void SetPower(int txPower)
        {
            int txP = txPower;
            // Scales 0 to 100 onto 0 to 15 with integer division: 100 gives 15 and 50 gives 7.
            // Values below zero are not clamped; their magnitude is scaled, so -40 gives 6.
            if(txP > 100)
                txP = 100;
            byte scaledPower = (byte)(Math.Abs(txP * 15) / 100);
            SendCommand(SerialCommand.SetPower, new byte[] { scaledPower });
        }

        public void SetColour(Color color)
        {
            throw new NotImplementedException();
        }

        public void SetBroadcast(byte[] data)
        {
            SendCommand(SerialCommand.SetBroadcast, data);
        }

        private void Port_SerialDataReceived(byte[] data, object device)
        {
            // Overflow throws but keeps the buffered bytes.
            if ((data.Length + _receivedBufferUsed) > 1024)
                throw new NotSupportedException(); //To much data
            Buffer.BlockCopy(data, 0, _receivedBuffer, _receivedBufferUsed, data.Length);
            _receivedBufferUsed += data.Length;

            // Loops while the buffer holds a length byte and a whole frame of length + 3 bytes.
            // For example, 10 02 41 42 FF is a 5-byte Version frame with payload 41 42.
            while (_receivedBufferUsed >= 2 && !((_receivedBuffer[1] + 3) > _receivedBufferUsed))
            {
                //Process message
                int len = _receivedBuffer[1] + 3;
                int dataLen = _receivedBuffer[1];
                // A frame whose last byte is not 0xFF discards everything buffered, including any
                // following frames, and throws.
                if (_receivedBuffer[len - 1] != 0xFF)
                {
                    Array.Clear(_receivedBuffer, 0, 1024);
                    _receivedBufferUsed = 0;
                    throw new NotSupportedException(); //Invalid End byte
                }


                SerialResults result = (SerialResults)_receivedBuffer[0];
                byte[] newPacket = new byte[dataLen];
                Buffer.BlockCopy(_receivedBuffer, 2, newPacket, 0, dataLen);
                ProcessResult(newPacket, result);

                if (len == _receivedBufferUsed)
                {
                    Array.Clear(_receivedBuffer, 0, 1024);
                    _receivedBufferUsed = 0; //break loop
                }
                else
                {
                    //Move the next message to the start of the buffer
                    byte[] buffer = new byte[1024];
                    // Copies the leftover bytes to the start of a fresh buffer, so the next loop
                    // pass reads the following frame from offset 0.
                    _receivedBufferUsed -= len;
                    Buffer.BlockCopy(_receivedBuffer, len, buffer, 0, _receivedBufferUsed);
                    _receivedBuffer = buffer;
                }
            }
        }

        private void ProcessResult(byte[] data, SerialResults result)
        {
            string macString;

            switch (result)
            {
                case SerialResults.Version:

                    // Decoded with Encoding.Default, so the text depends on the platform's default
                    // encoding. Each reply cancels one outstanding ping request.
                    Version = Encoding.Default.GetString(data);
                    if (_pingTimerRunning)
                        _pingCount--;
                    break;

                case SerialResults.MacAddress:

                    if (data.Length < 6)
                        break;
                    // The address arrives least significant byte first, so it is printed from byte
                    // 5 down to byte 0.
                    MacAddress = $"{data[5]:X2}:{data[4]:X2}:{data[3]:X2}:{data[2]:X2}:{data[1]:X2}:{data[0]:X2}";
                    break;

                case SerialResults.ConnectionData:

                    ConnectionData client = new ConnectionData(data);
                    // An all-zero MAC means no client. Connected goes false and no event is
                    // raised.
                    if (client.MacAddress == "00:00:00:00:00:00")
                    {
                        Connected = false;
                    }
                    else
                    {
                        Connected = true;
                        ClientConnected?.Invoke(this, client);
                    }

                    break;

                case SerialResults.DorriBexId:
                    ClientDorriBexId?.Invoke(this, data);
                    break;

                // The DorriBexCode result raises the same event as DorriBexId, so subscribers cannot
                // tell the two apart.
                case SerialResults.DorriBexCode:
                    ClientDorriBexId?.Invoke(this, data);
                    break;

                case SerialResults.Disconnected:
                    ClientDisconnected?.Invoke(this);
                    break;

                case SerialResults.ScanDetails:
                    {
                        if (data.Length < 7)
                            break;

                        macString = $"{data[5]:X2}:{data[4]:X2}:{data[3]:X2}:{data[2]:X2}:{data[1]:X2}:{data[0]:X2}";
                        // Only 37- and 38-byte payloads are handled. Both copy exactly 22 detail
                        // bytes, from offset 15 or 16.
                        if (data.Length == (23 + 14))
                        {
                            if (!_deviceList.Contains(macString))
                            {
                                _deviceList.Add(macString);
                                byte[] details = new byte[22];
                                Array.ConstrainedCopy(data, 15, details, 0, data.Length - 15);
                                DeviceDetails d = new DeviceDetails(details);
                                BroadcasterFound?.Invoke(this, macString, d);
                            }
                        }
                        else if (data.Length == (23 + 15))
                        {
                            if (!_deviceList.Contains(macString))
                            {
                                _deviceList.Add(macString);
                                byte[] details = new byte[22];
                                Array.ConstrainedCopy(data, 16, details, 0, data.Length - 16);
                                DeviceDetails d = new DeviceDetails(details);
                                BroadcasterFound?.Invoke(this, macString, d);
                            }
                            else
                            {
                                // Repeat sightings raise DeviceDiscovered with the RSSI from byte
                                // 6 only in the 38-byte form; repeat 37-byte payloads raise
                                // nothing.
                                DeviceDiscovered?.Invoke(this, macString, (sbyte)data[6]);
                            }
                        }
                    }
                    break;


                case SerialResults.Broadcasting:

                    // Needs at least 29 bytes, with byte 5 = 0x17 and byte 6 = 0xFF. The 22 detail
                    // bytes start at byte 7.
                    if ((data.Length >= 7 + 22) && (data[6] == (0xFF)) && (data[5] == 0x17))
                    {
                        //Get Details
                        byte[] dd = new byte[22];
                        Buffer.BlockCopy(data, 7, dd, 0, 22);
                        DeviceDetails = new DeviceDetails(dd);
                        BroadcastingDetails?.Invoke(this);
                    }


                    break;

                case SerialResults.ScanData:

                    if (data.Length < 7)
                        break;
                    macString = $"{data[5]:X2}:{data[4]:X2}:{data[3]:X2}:{data[2]:X2}:{data[1]:X2}:{data[0]:X2}";
                    // Byte 6 is read as a signed RSSI, so 0xC4 gives -60.
                    DeviceDiscovered?.Invoke(this, macString, (sbyte)data[6]);
                    break;

                case SerialResults.ScanEDDD:
                    if (data.Length < 8)
                        break;
                    macString = $"{data[5]:X2}:{data[4]:X2}:{data[3]:X2}:{data[2]:X2}:{data[1]:X2}:{data[0]:X2}";
                    // Byte 7 is passed on as the device ID.
                    DorriBexDongleFound?.Invoke(this, macString, (sbyte)data[6], data[7]);
                    break;
            }
        }

        private void PingPulse_Elapsed(object sender, ElapsedEventArgs e)
        {
            // With no replies, ticks 1 to 11 each send a request and raise the count to 11, and
            // tick 12 stops the timer and fails. Each version reply pushes this back.
            if (_pingCount > 10)
            {
                _pingTimerRunning = false;
                _pingTimer.Enabled = false;
                PingTestFailed?.Invoke();
            }
            else
            {
                _pingCount++;
                _portConnection.WriteData(new byte[] { (byte)SerialCommand.GetVersion });
            }
        }

        private void SendCommand(SerialCommand command, byte[] data)
        {
            // The length fits in one byte, so a 300-byte payload gives a length byte of 44 and
            // only 44 payload bytes are sent.
            byte[] args = new byte[] { (byte)command, (byte)data.Length };
            Array.Resize(ref args, 2 + args[1]);
            Array.ConstrainedCopy(data, 0, args, 2, args[1]);
            _portConnection.WriteData(args);
        }
    }
}

/*
 * Drives a dongle over an ITransport and implements IDongleDevice. Commands are byte arrays that
 * start with an op code from PeripheralopCodeEnum. Most are sent through _transport.SendData
 * without waiting for an answer. The constructor, the ping timer, SendPing and RebootDFU instead
 * call _getResponse and read the bytes it returns. Unsolicited messages arrive through the
 * overridden _processMessage, which switches on byte 0 and raises the matching events. Device
 * details are read once in the constructor, and a ping timer keeps checking that the device
 * answers with the expected ID.
 */
using System;
using System.Drawing;
using System.Text;
using System.Timers;
using DorriBex.Device.PeripheralLib.DorriBex;

namespace DorriBex.Device.PeripheralLib.Bluetooth.App
{
    /// <summary>
    /// BroadcastStop and SendPing are public commands beyond the IDongleDevice contract.
    /// </summary>
    public class PeripheralController : ControllerBase, IDongleDevice
    {
        /// <summary>
        /// Ping sequence number shared by the timer handler and SendPing, which both step it
        /// through 1 to 0x10 before sending.
        /// </summary>
        private byte _pingID;
        private Timer _pingTimer;
        /// <summary>
        /// Stops a second EnablePingTest call from re-enabling the timer; nothing in this class
        /// clears it.
        /// </summary>
        private bool _pingTimerRunning;

        /// <summary>
        /// Device MAC address
        /// </summary>
        public string MacAddress { get; private set; }

        public string Version { get; private set; }

        public bool Connected { get; private set; }

        /// <summary>
        /// Returns fixed text, not a port name.
        /// </summary>
        public string Port => "Remove this property if not used";

        public DeviceDetails DeviceDetails { get; private set; }


        public event PingTestFailedEvent PingTestFailed;
        public event DongleDeviceConnectionEvent ClientConnected;
        public event DongleDeviceEvent ClientDisconnected;
        public event DongleDeviceDataEvent ClientDorriBexId;
        public event DongleDeviceAddressEvent DeviceDiscovered;

        public event DongleDeviceEvent BroadcastingDetails;
        public event DongleDeviceBroadcasterFoundEvent BroadcasterFound;
        public event DongleDeviceFoundEvent DorriBexDongleFound;
        public event DongleDeviceLogEvent LogMessage;

        public PeripheralController(ITransport transport)
            : base(transport, 128)
        {
            try
            {
                // Reads device details once. The reply must hold at least 34 bytes: MAC from bytes
                // 4 to 9, version from 10 and 11, and 22 detail bytes from 12.
                byte[] cmd = new byte[] {(byte) PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_DETAILS};
                byte[] data = _getResponse(cmd);

                // Each version byte prints as two decimal digits, so bytes 1 and 5 give VER:01.05.
                Version = $"VER:{data[10]:00}.{data[11]:00}";
                MacAddress =
                    $"{data[4]:X2}:{data[5]:X2}:{data[6]:X2}:{data[7]:X2}:{data[8]:X2}:{data[9]:X2}";
                byte[] details = new byte[22];
                Array.ConstrainedCopy(data, 12, details, 0, 22);
                DeviceDetails = new DeviceDetails(details);

                // Writes the whole reply as hex to the console.
                string message = "[decoded]";
                foreach (byte b in data)
                {
                    message += $" {b:X2}";
                }
                Console.WriteLine(message);
            }
            catch (Exception)
            {
                // Any failure, including a reply too short to index, leaves zeroed version and MAC
                // text and DeviceDetails null.
                Version = "VER:00.00";
                MacAddress = "00:00:00:00:00:00";
            }
        }

        public void RebootDFU()
        {
            // Sends the reset op code and logs the reply through _printResponse.
            byte[] cmd = new byte[] { (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_RESET };
            byte[] response = _getResponse(cmd);

            _printResponse(response);
        }
        public void ResetDevice()
        {
            throw new NotImplementedException();
        }

        public void BroadcastStop()
        {
            // Broadcast commands are four bytes: op code, zero, a mode from
            // PeripheralBroadcastEnum, zero. BroadcastDorriBex and BroadcastBeacon differ only in
            // the mode byte.
            byte[] cmd = new byte[]
            {
                (byte) PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_BROADCAST,
                0x00,
                (byte) PeripheralBroadcastEnum.ZB_SERIAL_PROTOCOL_BROADCAST_OFF,
                0x00
            };
            _transport.SendData(cmd);
        }

        public void BroadcastDorriBex()
        {
            byte[] cmd = new byte[]
            {
                (byte) PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_BROADCAST,
                0x00,
                (byte) PeripheralBroadcastEnum.ZB_SERIAL_PROTOCOL_BROADCAST_SETTINGS,
                0x00
            };
            _transport.SendData(cmd);
        }

        public void BroadcastBeacon()
        {
            byte[] cmd = new byte[]
            {
                (byte) PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_BROADCAST,
                0x00,
                (byte) PeripheralBroadcastEnum.ZB_SERIAL_PROTOCOL_BROADCAST_BEACON,
                0x00
            };
            _transport.SendData(cmd);
        }

        public void BroadcastFast()
        {
            throw new NotImplementedException();
        }

        public void UpdateBroadcast(byte[] data)
        {
            // The command holds the op code, a zero byte and 22 payload bytes. Extra input bytes
            // are ignored, and input shorter than 22 bytes makes ConstrainedCopy throw
            // ArgumentException.
            byte[] cmd = new byte[2 + 22];
            cmd[0] = (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_CONFIGURE;
            Array.ConstrainedCopy(data, 0, cmd, 2, 22);
            _transport.SendData(cmd);
        }

        public void SetPower(int txPower)
        {
            throw new NotImplementedException();
        }

        public void GetConnection()
        {
            throw new NotImplementedException();
        }

        public void ScanDevices(bool enable)
        {
            // Byte 1 stays zero and byte 2 is 1 to enable or 0 to disable.
            byte[] cmd = new byte[3];
            cmd[0] = (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_SCAN;
            cmd[2] = (byte)((enable) ? 1 : 0);

            _transport.SendData(cmd);
        }

        public void ScanDevices(bool enable, bool scanEDDD)
        {
           throw new NotImplementedException();
        }

        public void ScanDetail(string macAddress)
        {
            throw new NotImplementedException();
        }

        public void DisconnectClient()
        {
            _transport.SendData(new byte[] { (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_DISCONNECT });
        }

        public void SendResponse(string value)
        {
            // Only the first UTF-8 byte of value is sent, so "A" gives 07 03 41 and "é" sends just
            // 0xC3. An empty string throws, because ConstrainedCopy needs one source byte.
            byte[] cmd = new byte[1 + 2];
            cmd[0] = (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_TXDATA;
            cmd[1] = (byte)PeripheralCharacteristicEnum.ZB_SERIAL_PROTOCOL_TXDATA_CHAR_RESPONSE;

            Array.ConstrainedCopy(Encoding.UTF8.GetBytes(value), 0, cmd, 2, 1);
            _transport.SendData(cmd);
        }

        public void SendResponse(byte value)
        {
            byte[] cmd = new byte[1 + 2];
            cmd[0] = (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_TXDATA;
            cmd[1] = (byte)PeripheralCharacteristicEnum.ZB_SERIAL_PROTOCOL_TXDATA_CHAR_RESPONSE;
            cmd[2] = value;
            _transport.SendData(cmd);
        }

        public void SendToken(byte[] data)
        {
            // Fixed 20-byte command. Tokens shorter than 18 bytes leave trailing zeros, and longer
            // ones make ConstrainedCopy throw.
            byte[] cmd = new byte[2 + 18];
            cmd[0] = (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_TXDATA;
            cmd[1] = (byte)PeripheralCharacteristicEnum.ZB_SERIAL_PROTOCOL_TXDATA_CHAR_TOKEN;

            Array.ConstrainedCopy(data, 0, cmd, 2, data.Length);
            _transport.SendData(cmd);
        }

        public void EnablePingTest(int interval)
        {
            if (_pingTimerRunning)
                return;

            _pingTimerRunning = true;

            // The interval is used only when the timer is first created. AutoReset makes it fire
            // repeatedly until disabled.
            if (_pingTimer == null)
            {
                _pingTimer = new Timer(interval);
                _pingTimer.Elapsed += PingPulse_Elapsed;
                _pingTimer.AutoReset = true;
            }
            _pingTimer.Enabled = true;
        }

        public void SetColour(Color color)
        {
            // Each channel is written as a little-endian 16-bit value in blue, red, green order,
            // so its high byte is always zero. R=0x12, G=0x34, B=0x56 gives bytes 2 to 7 as 56 00
            // 12 00 34 00. Bytes 1, 8 and 9 stay zero.
            ushort blu = (ushort)color.B;
            ushort red = (ushort)color.R;
            ushort grn = (ushort)color.G;
            byte[] cmd = new byte[10];
            cmd[0] = (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_LED;
            cmd[2] = (byte)blu;
            cmd[3] = (byte)(blu >> 8);
            cmd[4] = (byte)red;
            cmd[5] = (byte)(red >> 8);
            cmd[6] = (byte)grn;
            cmd[7] = (byte)(grn >> 8);
            _transport.SendData(cmd);
        }

        private void PingPulse_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Clearing bit 0x10 before incrementing makes the ID cycle 1 to 0x10. From 0x0F it
            // becomes 0x10, then 0x10 & 0xEF = 0 and the increment gives 1.
            _pingID &= 0xEF;
            _pingID++;

            try
            {
                byte[] cmd = new byte[] { (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_PING, _pingID };
                byte[] data = _getResponse(cmd);

                //Check the response
                if (data[2] != (byte)PeripheralresultCode.ZB_SERIAL_PROTOCOL_RES_CODE_SUCCESS
                    || data[4] != _pingID)
                {
                    // Fails when byte 2 is not the success code or byte 4 does not echo the ID
                    // just sent.
                    PingTestFailed?.Invoke();
                }
            }
            catch (Exception)
            {
                // Any exception, such as a reply too short to index, also counts as a failed ping.
                PingTestFailed?.Invoke();
            }
        }

        protected override void _processMessage(byte[] data)
        {
            // Dispatches on byte 0. Op codes with an empty case, and values outside the enum, are
            // ignored.
            switch ((PeripheralopCodeEnum)data[0])
            {
                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_PING:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_RESET:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_STATUS:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_RESPONSE:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_BROADCAST:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_SCAN:
                    if (data.Length < 4)
                        break;
                    // Drops the four header bytes. ScanDataReceived then needs 40 more, so a scan
                    // message must hold 44 bytes in all before an event is raised.
                    byte[] scanData = new byte[data.Length - 4];
                    Array.ConstrainedCopy(data, 4, scanData, 0, scanData.Length);
                    ScanDataReceived(scanData);
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_CONNECT:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_DISCONNECT:
                    ClientDisconnected?.Invoke(this);
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_TXDATA:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_CONFIGURE:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_DETAILS:
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_CONNECTION:
                    // ConnectionData receives the whole message, header bytes included.
                    ClientConnected?.Invoke(this, new ConnectionData(data));
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_LOG:
                    {
                        if (data.Length < 8)
                            break;
                        // Byte 4 gives the text length and the text starts at byte 8, clamped to
                        // the bytes present. A 12-byte message with byte 4 = 10 yields only 4
                        // characters' worth of bytes.
                        int dataLen = Math.Min(data[4], data.Length - 8);
                        string text = Encoding.UTF8.GetString(data, 8, dataLen);
                        LogMessage?.Invoke(this, text);
                    }
                    break;

                case PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_RXDATA:

                    if (data.Length < 5)
                        break;
                    // Byte 4 names the characteristic and the payload starts at byte 5. Response
                    // and token characteristics match no case and are dropped.
                    switch ((PeripheralCharacteristicEnum)data[4])
                    {
                        case PeripheralCharacteristicEnum.ZB_SERIAL_PROTOCOL_TXDATA_CHAR_INVALID:
                            break;

                        case PeripheralCharacteristicEnum.ZB_SERIAL_PROTOCOL_TXDATA_CHAR_SECUREID:
                            byte[] reText = new byte[18];
                            // If the message holds fewer than 23 bytes, the event still fires,
                            // with 18 zero bytes.
                            if (data.Length >= (5 + 18))
                                Array.ConstrainedCopy(data, 5, reText, 0, 18);

                            ClientDorriBexId?.Invoke(this, reText);
                            break;

                        case PeripheralCharacteristicEnum.ZB_SERIAL_PROTOCOL_TXDATA_CHAR_ZIPBYID:
                            byte[] id = new byte[5];
                            // The same rule applies here with 5 bytes; both characteristics raise
                            // ClientDorriBexId.
                            if (data.Length >= (5 + 5))
                                Array.ConstrainedCopy(data, 5, id, 0, 5);

                            ClientDorriBexId?.Invoke(this, id);
                            break;
                    }

                    break;
            }
        }

        private void ScanDataReceived(byte[] data)
        {
            // Needs 6 address bytes plus 34 more (31 data bytes, type, RSSI and channel) to fill
            // Protocol_ScanDataMessage. Only the MAC and RSSI are passed on.
            if (data.Length < 6 + 34)
                return;
            Protocol_ScanDataMessage sdm = new Protocol_ScanDataMessage(data);
            DeviceDiscovered?.Invoke(this, sdm.MacAddress, sdm.Rssi);
        }

        public void SendPing()
        {
            // Uses the same ID sequence as the timer handler, but only logs the reply instead of
            // checking it.
            _pingID &= 0xEF;
            _pingID++;

            byte[] cmd = new byte[] { (byte)PeripheralopCodeEnum.ZB_SERIAL_PROTOCOL_OP_PING, _pingID };
            byte[] response = _getResponse(cmd);

            _printResponse(response);
        }

        private void _printResponse(byte[] data)
        {
            // Names byte 0 and byte 1 as op codes and byte 2 as a result code, then hex-dumps from
            // byte 2 onward, so byte 2 appears twice. The reply must hold at least 3 bytes.
            string val = $"[RX] {(PeripheralopCodeEnum)data[0]} {(PeripheralopCodeEnum)data[1]} {(PeripheralresultCode)data[2]}";

            for (int i = 2; i < (data.Length); i++)
            {
                val += " " + data[i].ToString("X2");
            }

            Console.WriteLine(val);
        }

        /// <summary>
        /// Does nothing for this transport.
        /// </summary>
        public void CloseConnection()
        {
        }

        public void SetBroadcast(byte[] data)
        {
            throw new NotImplementedException();
        }
    }
}

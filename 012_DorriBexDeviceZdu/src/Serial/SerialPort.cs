/*
 * Wraps an RJCP SerialPortStream set to 8 data bits, no parity and one stop bit, which the
 * constructor opens. Reading runs as a chain of asynchronous reads: StartRead begins the first
 * one, and each completion copies the received bytes, raises SerialDataReceived with the device
 * name and starts the next read. Writes, Close, Open and read completions share one lock. Close
 * ends the chain by clearing the read delegate and disposing the stream.
 */
using System;
using System.IO;
using RJCP.IO.Ports;
using DorriBex.Device.PeripheralLib;

namespace DorriBex.Device.Zdu.Serial;

public class SerialPort : ISerialPort
{
  private readonly object _deviceLock = new();
  SerialPortStream? _device;
  private readonly string _deviceName;
  private Action? _readSerialDevice;
  public event SerialDataReceivedEvent? SerialDataReceived;

  /// <summary>
  /// Uses 115200 baud.
  /// </summary>
  public SerialPort(string port, string name)
  {
    _deviceName = name;

    _device = new SerialPortStream(port, 115200, 8, Parity.None, StopBits.One);
    _device.Open();
  }

  public SerialPort(string port, string name, int baud)
  {
    _deviceName = name;

    _device = new SerialPortStream(port, baud, 8, Parity.None, StopBits.One);
    _device.Open();
  }

  public void StartRead()
  {
    // One 128-byte buffer is reused by every read in the chain, so receivers get a copy trimmed to
    // the bytes actually read.
    var data = new byte[128];
    _readSerialDevice = () =>
    {
      (_device)?.BeginRead(data, 0, data.Length, ar =>
                      {
                        try
                        {
                          lock (_deviceLock)
                          {
                            // A read that completes after Close finds the device null or closed,
                            // skips EndRead and does not start another read, so the chain stops.
                            if (_device?.IsOpen ?? false)
                            {
                              int numberOfBytesReceived = _device.EndRead(ar);

                              byte[] receivedData = new byte[numberOfBytesReceived];
                              Buffer.BlockCopy(data, 0, receivedData, 0, numberOfBytesReceived);

                              if (SerialDataReceived != null)
                              {
                                SerialDataReceived(receivedData, _deviceName);
                              }

                              if (_readSerialDevice != null)
                              {
                                _readSerialDevice();
                              }
                            }
                          }
                        }
                        catch (IOException ex)
                        {
                          Console.WriteLine("Failed to read Serial \n{0}", ex.Message);
                        }
                      }
                      , null);
    };

    _readSerialDevice();
  }

  public void WriteData(byte[] data)
  {
    lock (_deviceLock)
    {
      if (_device != null && _device.IsOpen)
      {
        _device.Write(data, 0, data.Length);
      }
    }
  }

  public void Close()
  {
    lock (_deviceLock)
    {
      if (_device != null && _device.IsOpen)
      {
        _device.Close();
        _readSerialDevice = null;
        _device.Dispose();
        _device = null;
      }
    }
  }

  public void Open()
  {
    lock (_deviceLock)
    {
      // After Close, _device is null, so this does nothing on a closed port.
      if (_device != null && _device.IsOpen == false)
      {
        _device.Open();
      }
    }
  }
}

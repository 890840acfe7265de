/*
 * Finds serial devices named ttyACM* under /dev/ and wraps each one in a BLED112Controller over a
 * serial port that its constructor opens.
 */
using DorriBex.Device.PeripheralLib.Bluetooth.BLED112;
using DorriBex.Device.PeripheralLib.DorriBex;

namespace DorriBex.Device.Zdu.Helpers;

public static class Dongles
  {
    public static IList<IDongleDevice>? GetDongles()
    {
      IEnumerable<string>? dongles = null;

      if (Directory.Exists("/dev/"))
      {
        dongles = Directory.EnumerateFiles("/dev/", "ttyACM*");
      }

      // A missing /dev/ gives null, but a /dev/ with no matching devices gives an empty list.
      if (dongles == null)
      {
        return null;
      }

      var result = new List<IDongleDevice>();

      foreach (var portName in dongles)
      {
        // The empty name is handed back as the device name in every data-received event.
        var serialPort = new Serial.SerialPort(portName, "");
        result.Add(new BLED112Controller(serialPort));
      }

      return result;
    }
  }

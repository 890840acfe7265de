/*
 * Operating system access contract: run bash or other commands with captured output and a success
 * flag, set the clock, reboot, and query host details.
 */
using NodaTime;
using System.Collections.Generic;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IOSCommandServiceBase
  {
    bool RunBashCommand(string command, out string output);
    bool RunCommand(string command, string args, out string output);
    void Time_Update(Instant instant);
    string SSH_Fingerprint();
    bool Reboot();
    string UpTime();
    List<string> Interfaces();
    string OSVersion();
    string HardwareVersion();
  }
}

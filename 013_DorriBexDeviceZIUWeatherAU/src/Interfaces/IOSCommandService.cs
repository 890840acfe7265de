/*
 * Contract for operating-system actions: running commands with a success flag and captured output,
 * setting the time from an Instant, reading the SSH fingerprint, and rebooting.
 */
using NodaTime;

namespace DorriBex.Device.ZIU.Weather.AU.Interfaces
{
    public interface IOSCommandService
    {
        bool RunBashCommand(string command, out string output);
        bool RunCommand(string command, string args, out string output);

        void Time_Update(Instant instant);

        string SSH_Fingerprint();

        void Init();
        void Reboot();
    }
}

/*
 * Runs shell commands on a Linux host through /bin/bash and uses them to reboot, set the clock and
 * read host details: the SSH fingerprint, uptime, network interfaces, OS and board revision.
 * RunCommand is the one place a process is started, and RunBashCommand wraps text for bash -c.
 * Each query method calls RunBashCommand and parses the returned text, falling back to "Unknown"
 * or an empty string. Reboot records the event through the injected event service before
 * restarting, and either Init overload wires it to RebootTopic.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NodaTime;
using System.Diagnostics;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;

namespace DorriBex.Common.DeviceLib.Services.Base;

[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public abstract class LinuxCommandServiceBase : IOSCommandServiceBase
{
    private readonly ILogger _logger;
    private readonly IClock _clock;
    private readonly IEventServiceBase _eventService;
    private readonly IScopedTopicSubscriber _topicSubscriber;

    protected LinuxCommandServiceBase(IServiceProvider serviceProvider, ILogger logger, IEventServiceBase eventService, IScopedTopicSubscriber topicSubscriber)
    {
        _logger = logger;
        _clock = serviceProvider.GetRequiredService<IClock>();
        _eventService = eventService;
        _topicSubscriber = topicSubscriber;
    }

    /// <summary>
    /// The instance form subscribes this object's Reboot; the static form registers by type and
    /// selects Reboot from the TImpl instance.
    /// </summary>
    protected void Init<I>()
    {
        _topicSubscriber.Subscribe<I, RebootTopic>(Reboot);
    }

    protected static void Init<TImpl, I>(IScopedTopicSubscriber topicSubscriber) where TImpl : LinuxCommandServiceBase
    {
        topicSubscriber.Subscribe<TImpl, I, RebootTopic>(x => x.Reboot);
    }
    
    /// <summary>
    /// The reboot event is recorded and logged before the blocking two-second pause and the reboot
    /// command. The command's result is not used, and the method returns true.
    /// </summary>
    public bool Reboot()
    {
        //
        // Reboot the machine
        //
        _eventService.Reboot_Add();
        _logger.LogInformation("Rebooting.....");
        Thread.Sleep(2000);
        RunBashCommand("sudo reboot", out var output);
        return true;
    }

    public bool RunBashCommand(string command, out string output)
    {
        // Double quotes inside the command are escaped so it stays one quoted bash -c argument;
        // for example echo "hi" becomes the arguments -c "echo \"hi\"".
        return RunCommand("/bin/bash", $@" -c ""{command.Replace("\"", "\\\"")}""", out output);
    }

    /// <summary>
    /// Success depends only on standard error. Any text there returns false with that text as
    /// output, and the exit code is not checked. An exception, for example when the program cannot
    /// be started, returns false with the exception message.
    /// </summary>
    public bool RunCommand(string command, string args, out string output)
    {
        try
        {
            var proc = new Process
            {
                StartInfo = new ProcessStartInfo 
                { 
                    FileName = command, 
                    Arguments = args, 
                    RedirectStandardOutput = true, 
                    RedirectStandardError = true, 
                    UseShellExecute = false, 
                    CreateNoWindow = true,
                    WorkingDirectory = "/"
                }
            };
            proc.Start();
            // Both streams are read to the end before WaitForExit, so the call blocks until the
            // process closes its output.
            var o = proc.StandardOutput.ReadToEnd();
            var e = proc.StandardError.ReadToEnd();
            proc.WaitForExit();

            if(!string.IsNullOrEmpty(e))
            {
                output = e;
                return false;
            }

            output = o;
            return true;
        }
        catch (Exception ex)
        {
            output = ex.Message;
            return false;
        }
    }

    /// <summary>
    /// Sets the system clock to the given instant. The current instant is taken first so the log
    /// can show both the old and the new time.
    /// </summary>
    public void Time_Update(Instant instant)
    {
        //sudo date -s '2014-12-25 12:34:56'

        var time = _clock.GetCurrentInstant();
        // NodaTime formats an Instant in UTC, which matches the -u flag passed to date.
        var strNewTime = instant.ToString("yyyy-MM-dd HH:mm:ss", null);
        var rc2 = RunBashCommand("sudo date -u -s '" + strNewTime + "' -Iseconds", out var result);
        if (!rc2)
        {
            _logger.LogError("Error updating time to {NewTime}, {Error}", strNewTime, result);
        }
        else
        {
            _logger.LogInformation("TimeUpdated {OldTime} to {NewTime}, ({Result})", 
                time.ToString("yyyy-MM-dd HH:mm:ss", null), strNewTime, result);
        }
    }

    /// <summary>
    /// Returns an empty string if the command fails or the output has fewer than two spaces.
    /// </summary>
    public string SSH_Fingerprint()
    {
        var command = "ssh-keygen -l -f /etc/ssh/ssh_host_rsa_key";
        var rc = RunBashCommand(command, out var output);
        if (!rc)
        {
            _logger.LogError("Error obtaining SSH Fingerprint, {Error}", output);
            return "";
        }

        //
        // EG. 2048 SHA256:<fingerprint> user@host (RSA)
        //
        output = output.Trim();
        // Keeps the text up to the second space, so "2048 SHA256:abc user@host (RSA)" yields "2048
        // SHA256:abc".
        var p1 = output.IndexOf(' ');
        if (p1 != -1)
        {
            var p2 = output.IndexOf(' ', p1 + 1);
            if (p2 != -1)
            {
                var fingerPrint = output.Substring(0, p2);
                return fingerPrint;
            }
        }
        return "";
    }

    public string UpTime()
    {
        //up 10 hours, 50 minutes
        //Thu 2024-03-21 03:59:15 AEDT
        try
        {
            // Return codes are ignored, so on failure the error text ends up in the result, which
            // reads "up ... (start time)". RunBashCommand catches its own exceptions.
            RunBashCommand("uptime -p", out var upTime);
            RunBashCommand("uptime -s", out var lastReboot);
            return $"{upTime} ({lastReboot})";
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get UpTime");
        }

        return "Unknown";
    }

    /// <summary>
    /// Returns one trimmed line per interface from the brief address listing. A failed command or
    /// empty output gives a single "Unknown" entry; if every line is filtered out, the list is
    /// empty.
    /// </summary>
    public List<string> Interfaces()
    {
        try
        {
            var command = "ip -br a";
            var rc = RunBashCommand(command, out var output);
            if (!rc) return ["Unknown"];
            if (string.IsNullOrEmpty(output)) return ["Unknown"];

            var ret = new List<string>();
            foreach (var line in output.Split('\n'))
            {
                var l = line.Trim();
                if (string.IsNullOrEmpty(l))
                {
                    continue;
                }
                // Drops the loopback entry, along with any other line that begins with lo.
                if (l.StartsWith("lo"))
                {
                    continue;
                }
                ret.Add(l.Trim());
            }
            return ret;

        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get Interfaces");
        }
        return ["Unknown"];
    }

    public string OSVersion()
    {
        try
        {
            var command = "hostnamectl";
            var rc = RunBashCommand(command, out var output);
            if (!rc) return "Unknown";

            //
            // operating System: Raspbian GNU/Linux 12 (bookworm)
            //      Kernel: Linux 6.6.31+rpt-rpi-v8 
            //      Architecture: arm64
            //
            var os = "";
            var kern = "";
            var arch = "";
            // Only the text between the first and second colon is kept, so a value that contains a
            // colon is cut short. Prefixes match case-insensitively, and a later match overwrites
            // an earlier one. Missing fields leave blanks, giving for example ", , arm64".
            foreach (var line in output.Split('\n'))
            {
                var l = line.Trim();
                var parts = l.Split(':');
                if (parts.Length < 2)
                {
                    continue;
                }
                if (parts[0].StartsWith("oper", StringComparison.OrdinalIgnoreCase)) os = parts[1].Trim();
                if (parts[0].StartsWith("ker", StringComparison.OrdinalIgnoreCase)) kern = parts[1].Trim();
                if (parts[0].StartsWith("arc", StringComparison.OrdinalIgnoreCase)) arch = parts[1].Trim();
            }
            return $"{os}, {kern}, {arch}";
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get OS version");
        }
        return "Unknown";
    }

    public string HardwareVersion()
    {
        try
        {
            // awk prints the third field of the Revision line in /proc/cpuinfo after removing a
            // leading 1000, which leaves the bare revision code.
            var command = "awk '/^Revision/ {sub(\"^1000\", \"\", $3); print $3}' /proc/cpuinfo";
            var rc = RunBashCommand(command, out var output);
            if (!rc) return "Unknown";

            output = output!.Trim();

            // Any code not in the table below is returned as "Unknown [code]". Each test compares
            // against a distinct code, so at most one of them matches.
            var hardware = $"Unknown [{output}]";
            if (output == "0002") hardware = "B, rev1.0, 256 MB, g, [0002]";
            if (output == "0003") hardware = "B (ECN0001), rev1.0, 256 MB, Fuses mod and D14 removed, [0003]";
            if (output == "0004") hardware = "B, rev2.0, 256 MB, (Mfg by Sony), [0004]";
            if (output == "0005") hardware = "B, rev2.0, 256 MB, (Mfg by Qisda), [0005]";
            if (output == "0006") hardware = "B, rev2.0, 256 MB, (Mfg by Egoman), [0006]";
            if (output == "0007") hardware = "A, rev2.0, 256 MB, (Mfg by Egoman), [0007]";
            if (output == "0008") hardware = "A, rev2.0, 256 MB, (Mfg by Sony), [0008]";
            if (output == "0009") hardware = "A, rev2.0, 256 MB, (Mfg by Qisda), [0009]";
            if (output == "000d") hardware = "B, rev2.0, 512 MB, (Mfg by Egoman), [000d]";
            if (output == "000e") hardware = "B, rev2.0, 512 MB, (Mfg by Sony), [000e]";
            if (output == "000f") hardware = "B, rev2.0, 512 MB, (Mfg by Qisda), [000f]";
            if (output == "0010") hardware = "B+, rev1.0, 512 MB, (Mfg by Sony), [0010]";
            if (output == "0011") hardware = "Compute Module 1, rev1.0, 512 MB, (Mfg by Sony), [0011]";
            if (output == "0012") hardware = "A+, rev1.1, 256 MB, (Mfg by Sony), [0012]";
            if (output == "0013") hardware = "B+, rev1.2, 512 MB, (Mfg by Embest), [0013]";
            if (output == "0014") hardware = "Compute Module 1, rev1.0, 512 MB, (Mfg by Embest), [0014]";
            if (output == "0015") hardware = "A+, rev1.1, 256 MB / 512 MB, (Mfg by Embest), [0015]";
            if (output == "a01040") hardware = "2 Model B, rev1.0, 1 GB, (Mfg by Sony), [a01040]";
            if (output == "a01041") hardware = "2 Model B, rev1.1, 1 GB, (Mfg by Sony), [a01041]";
            if (output == "a21041") hardware = "2 Model B, rev1.1, 1 GB, (Mfg by Embest), [a21041]";
            if (output == "a22042") hardware = "2 Model B (with BCM2837), rev1.2, 1 GB, (Mfg by Embest), [a22042]";
            if (output == "900021") hardware = "A+, rev1.1, 512 MB, (Mfg by Sony), [900021]";
            if (output == "900032") hardware = "B+, rev1.2, 512 MB, (Mfg by Sony), [900032]";
            if (output == "900092") hardware = "Zero, rev1.2, 512 MB, (Mfg by Sony), [900092]";
            if (output == "900093") hardware = "Zero, rev1.3, 512 MB, (Mfg by Sony), [900093]";
            if (output == "920093") hardware = "Zero, rev1.3, 512 MB, (Mfg by Embest), [920093]";
            if (output == "9000c1") hardware = "Zero W, rev1.1, 512 MB, (Mfg by Sony), [9000c1]";
            if (output == "a02082") hardware = "3 Model B, rev1.2, 1 GB, (Mfg by Sony), [a02082]";
            if (output == "a020a0") hardware = "Compute Module 3 , rev1.0, 1 GB, (Mfg by Sony), [a020a0]";
            if (output == "a22082") hardware = "3 Model B, rev1.2, 1 GB, (Mfg by Embest), [a22082]";
            if (output == "a32082") hardware = "3 Model B, rev1.2, 1 GB, (Mfg by Sony Japan), [a32082]";
            if (output == "a020d3") hardware = "3 Model B+, rev1.3, 1 GB, (Mfg by Sony), [a020d3]";
            if (output == "9020e0") hardware = "3 Model A+, rev1.0, 512 MB, (Mfg by Sony), [9020e0]";
            if (output == "a02100") hardware = "Compute Module 3+, rev1.0, 1 GB, (Mfg by Sony), [a02100]";
            if (output == "a03111") hardware = "4 Model B, rev1.1, 1 GB, (Mfg by Sony), [a03111]";
            if (output == "b03111") hardware = "4 Model B, rev1.1, 2 GB, (Mfg by Sony), [b03111]";
            if (output == "b03112") hardware = "4 Model B, rev1.2, 2 GB, (Mfg by Sony), [b03112]";
            if (output == "b03114") hardware = "4 Model B, rev1.4, 2 GB, (Mfg by Sony), [b03114]";
            if (output == "c03111") hardware = "4 Model B, rev1.1, 4 GB, (Mfg by Sony), [c03111]";
            if (output == "c03112") hardware = "4 Model B, rev1.2, 4 GB, (Mfg by Sony), [c03112]";
            if (output == "c03114") hardware = "4 Model B, rev1.4, 4 GB, (Mfg by Sony), [c03114]";
            if (output == "d03114") hardware = "4 Model B, rev1.4, 8 GB, (Mfg by Sony), [d03114]";
            if (output == "902120") hardware = "Zero 2 W, rev1.0, 512 MB, (Mfg by Sony), [902120]";

            return hardware;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unable to get hardware version");
        }
        return "Unknown";
    }

}

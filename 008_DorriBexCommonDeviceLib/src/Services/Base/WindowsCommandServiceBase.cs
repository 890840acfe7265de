using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Topics;
using NodaTime;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.EncryptionLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services.Base
{
    [ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
    public abstract class WindowsCommandServiceBase : IOSCommandServiceBase
    {
        private readonly ILogger _logger;
        private readonly IClock _clock;
        private readonly IEventServiceBase _eventService;
        private readonly IScopedTopicSubscriber _topicSubscriber;
        private readonly IConfiguration _configuration;
        private readonly IUnsecureHashProvider _unsecureHashProvider;

        protected WindowsCommandServiceBase(IServiceProvider serviceProvider, ILogger logger, IEventServiceBase eventService, IScopedTopicSubscriber topicSubscriber)
        {
            _logger = logger;
            _eventService = eventService;
            _topicSubscriber = topicSubscriber;
            _clock = serviceProvider.GetRequiredService<IClock>();
            _configuration = serviceProvider.GetRequiredService<IConfiguration>();
            _unsecureHashProvider = serviceProvider.GetRequiredService<IUnsecureHashProvider>();
        }

        protected void Init<I>()
        {
            _topicSubscriber.Subscribe<I, RebootTopic>(Reboot);
        }

        protected static void Init<TImpl, I>(IScopedTopicSubscriber topicSubscriber) where TImpl : WindowsCommandServiceBase
        {
            topicSubscriber.Subscribe<TImpl, I, RebootTopic>(x => x.Reboot);
        }

        /// <summary>
        /// Records a reboot event, logs, and blocks the calling thread for 2 s. This base
        /// implementation restarts nothing, and subclasses can override it.
        /// </summary>
        public virtual bool Reboot()
        {
            _eventService.Reboot_Add();
            _logger.LogInformation("Rebooting.....");
            System.Threading.Thread.Sleep(2000);
            return true;
        }

        public string UpTime()
        {
            return $"UpTime";
        }

        public List<string> Interfaces()
        {
            return new List<string>() { "Interfaces" };

        }

        public string OSVersion()
        {
            return "OSVersion";
        }

        public string HardwareVersion()
        {
            return "Hardware";
        }

        /// <summary>
        /// Commands are matched by prefix, in order, and each known prefix returns fixed text laid
        /// out like that command's output, with true. Anything else sets output to empty and
        /// returns false.
        /// </summary>
        public virtual bool RunBashCommand(string command, out string output)
        {
            if (command.StartsWith("sudo df "))
            {
                output = "\r\nFilesystem     " +
                    "Use%\r\n" +
                    "/dev/root        9%\r\n" +
                    "devtmpfs         0%\r\n" +
                    "tmpfs            0%\r\n" +
                    "tmpfs            3%\r\n" +
                    "tmpfs            1%\r\n" +
                    "tmpfs            0%\r\n" +
                    "/dev/mmcblk0p1  22%\r\n" +
                    "tmpfs            0%";
                return true;
            }
            else if (command.StartsWith("sudo free "))
            {
                output = "\r\n" +
                    "\t\t\t  total        used        free      shared  buff/cache   available\r\n" +
                    "Mem:         948076       76828      708304       12256      162944      805828\r\n" +
                    "Swap:        102396           0      102396\r\n" +
                    "Total:      1050472       76828      810700";
                return true;
            }
            else if (command.StartsWith("cat /sys/class/thermal"))
            {
                output = "39166";
                return true;
            }
            else if (command.StartsWith("sudo vcgencmd measure_temp"))
            {
                output = "temp=39.2'C";
                return true;
            }

            output = "";
            return false;
        }

        /// <summary>
        /// The output is the command string itself; args are ignored and the result is always true.
        /// </summary>
        public virtual bool RunCommand(string command, string args, out string output)
        {
            output = command;

            return true;
        }

        /// <summary>
        /// Only logs the current clock time and the requested time in the same format. The logged
        /// result is always "Success", and nothing here changes the clock.
        /// </summary>
        public virtual void Time_Update(Instant instant)
        {
            var oldTime = _clock.GetCurrentInstant();
            var newTime = instant.ToString("yyyy-MM-dd HH:mm:ss", null);

            string results = "Success";

            _logger.LogInformation("TimeUpdated {OldTime} to {NewTime}, ({Result})", oldTime.ToString("yyyy-MM-dd HH:mm:ss", null), newTime, results);
        }

        public virtual string SSH_Fingerprint()
        {
            var siteCode = _configuration.GetValue<string>("SiteCode");
            var interfaceCode = _configuration.GetValue<string>("InterfaceCode");
            // Inside this interpolated string $$ is literal, so the hashed text is "$$", the site
            // code, "$$" and the interface code. Missing settings interpolate as empty text, and
            // identical configuration gives identical input.
            return _unsecureHashProvider.Generate($"$${siteCode}$${interfaceCode}");
        }
    }
}

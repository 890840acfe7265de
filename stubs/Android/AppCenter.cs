// Stand-in for Microsoft App Center (Microsoft.AppCenter, .Analytics, .Crashes), whose service is not reached
// from here: starting it writes to the app's log (Android.Util.Log); the crash report attachments callback is kept.
using Android.Util;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Log.Info("AppCenter", $"started with {string.Join(", ", services.Select(s => s.Name))}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
    }

    public class ErrorAttachmentLog
    {
        private ErrorAttachmentLog(string text, string fileName) { Text = text; FileName = fileName; }
        public string Text { get; }
        public string FileName { get; }
        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) => new ErrorAttachmentLog(text, fileName);
    }

    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public class Crashes
    {
        public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }
    }
}

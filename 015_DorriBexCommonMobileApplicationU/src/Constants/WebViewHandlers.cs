/*
 * Strings for a web view handler: the handler name, prefixes marking toast and result text, and
 * fixed values for closing, page load completion and request start.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Constants
{
    public static class WebViewHandlers
    {
        public const string HandlerName = "ZBMobileHandler";
        public const string ToastPrefix = "toast:";
        public const string ResultPrefix = "result:";
        public const string CloseViewCancel = "close_cancel";
        public const string CloseViewSuccess = "close_success";
        public const string PageLoadComplete = "page_loadcomplete";
        public const string RequestStarting = "request_starting";
    }
}

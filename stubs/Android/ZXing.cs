// Stand-in for ZXing.Net.Mobile's Android scanner (Mobile.BarcodeScanner.Droid); the result type is ZXing.Net's
// own (ZXing.Result, from NuGet). No camera here: the host holds a code in front of it,
// ZXingScannerFragmentX.ShowCode(text) (not ZXing API), and the fragment that scans, now or when it starts
// scanning, reads it once: its result handler gets it on the UI thread and scanning stops.
using Android.OS;
using Android.Views;
using Android.Widget;
using ZXing;

namespace Mobile.BarcodeScanner.Droid
{
    public static class MobileBarcodeScanner
    {
        public static void Initialize(Android.App.Application app) { }
    }

    public class ZXingScannerFragmentX : AndroidX.Fragment.App.Fragment
    {
        private static readonly object _lock = new();
        private static string _code;
        private static ZXingScannerFragmentX _scanning;
        private Action<Result> _handler;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new FrameLayout(Activity);

        public void StartScanning(Action<Result> scanResultHandler)
        {
            lock (_lock)
            {
                (_handler, _scanning) = (scanResultHandler, this);
                Read();
            }
        }

        public void StopScanning()
        {
            lock (_lock)
            {
                _handler = null;
                if (_scanning == this) _scanning = null;
            }
        }

        /// <summary>(Host) Holds a code with this text in front of the camera until a scan reads it.</summary>
        public static void ShowCode(string text)
        {
            lock (_lock)
            {
                _code = text;
                _scanning?.Read();
            }
        }

        private void Read()
        {
            if (_code == null || _handler == null) return;
            var (handler, result) = (_handler, new Result(_code, null, null, BarcodeFormat.QR_CODE));
            (_code, _handler, _scanning) = (null, null, null);
            new Handler(Looper.MainLooper).Post(() => handler(result));
        }
    }
}

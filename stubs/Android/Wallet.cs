// Stand-in for Google Pay (Android.Gms.Wallet), a billing service: it answers "not ready to pay" and declines
// (cancels) every payment. Only a test's own call may set it otherwise, through GooglePayTestSwitch (not Wallet
// API): ReadyToPay = true, and PaymentDataJson = the PaymentData JSON that a payment then returns.
using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.OS;
using Task = Android.Gms.Tasks.Task;
using TaskCompletionSource = Android.Gms.Tasks.TaskCompletionSource;

namespace Android.Gms.Wallet
{
    public static class GooglePayTestSwitch
    {
        public static bool ReadyToPay { get; set; }
        public static string PaymentDataJson { get; set; }
    }

    public static class WalletConstants
    {
        public const int EnvironmentProduction = 1;
        public const int EnvironmentTest = 3;
    }

    public static class WalletClass
    {
        public static PaymentsClient GetPaymentsClient(Context context, WalletOptions options) => new PaymentsClient();

        public sealed class WalletOptions : Java.Lang.Object
        {
            public sealed class Builder : Java.Lang.Object
            {
                public Builder SetEnvironment(int environment) => this;
                public WalletOptions Build() => new WalletOptions();
            }
        }
    }

    public sealed class IsReadyToPayRequest : Java.Lang.Object
    {
        public static IsReadyToPayRequest FromJson(string json) => new IsReadyToPayRequest();
    }

    public sealed class PaymentDataRequest : Java.Lang.Object
    {
        public static PaymentDataRequest FromJson(string json) => new PaymentDataRequest();
    }

    public sealed class PaymentData : Java.Lang.Object
    {
        internal const string Extra = "com.google.android.gms.wallet.PaymentData";
        private readonly string _json;
        internal PaymentData(string json) { _json = json; }
        public string ToJson() => _json;
        public static PaymentData GetFromIntent(Intent data) => data?.GetStringExtra(Extra) is { } json ? new PaymentData(json) : null;
    }

    public class PaymentsClient : Java.Lang.Object
    {
        internal PaymentsClient() { }

        /// <summary>A task with a Java Boolean: the test switch's ReadyToPay (false unless a test set it).</summary>
        public Task IsReadyToPay(IsReadyToPayRequest request)
        {
            var source = new TaskCompletionSource();
            source.SetResult(new Java.Lang.Boolean(GooglePayTestSwitch.ReadyToPay));
            return source.Task;
        }

        /// <summary>A task with the test switch's PaymentData, else cancelled (declined).</summary>
        public Task LoadPaymentData(PaymentDataRequest request)
        {
            var source = new TaskCompletionSource();
            if (GooglePayTestSwitch.PaymentDataJson is { } json) source.SetResult(new PaymentData(json));
            else source.SetCanceled();
            return source.Task;
        }
    }

    public static class AutoResolveHelper
    {
        public const int ResultError = 1;

        /// <summary>When the task completes, the activity gets OnActivityResult on the UI thread: Ok with the
        /// PaymentData in the intent, Canceled, or ResultError.</summary>
        public static void ResolveTask(Task task, Activity activity, int requestCode) =>
            task.AddOnCompleteListener(new CompleteListener(t => new Handler(Looper.MainLooper).Post(() =>
            {
                if (t.IsSuccessful) activity.OnActivityResult(requestCode, Result.Ok, new Intent().PutExtra(PaymentData.Extra, ((PaymentData)t.Result).ToJson()));
                else activity.OnActivityResult(requestCode, t.IsCanceled ? Result.Canceled : (Result)ResultError, null);
            })));
    }
}

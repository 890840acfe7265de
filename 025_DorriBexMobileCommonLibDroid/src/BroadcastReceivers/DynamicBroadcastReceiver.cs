/*
 * A broadcast receiver that registers itself with the given context and filter in its constructor,
 * then passes each received broadcast to the supplied callback; it has no unregister step of its
 * own.
 */
using System;

using Android.Content;

namespace DorriBex.Mobile.CommonLib.Droid.BroadcastReceivers
{
    public sealed class DynamicBroadcastReceiver : BroadcastReceiver
    {
        readonly Action<Context, Intent> _onReceive;

        public DynamicBroadcastReceiver(Context context, IntentFilter intentFilter, Action<Context, Intent> onReceive)
        {
            _onReceive = onReceive;

            context.RegisterReceiver(this, intentFilter);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            _onReceive(context, intent);
        }
    }
}

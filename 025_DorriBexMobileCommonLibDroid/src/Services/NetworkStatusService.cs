/*
 * Tracks whether the device has a connected active network and announces changes through a topic
 * publisher. Initialise registers the instance as a broadcast receiver for connectivity actions
 * and takes a first reading. Each later broadcast repeats that reading through
 * NetworkStatus_Update. A NetworkStateChangedTopic is published on the first reading and whenever
 * the online flag flips. Online reports the last reading, or false before any reading has been
 * taken.
 */
using Android.Content;
using Android.Net;
using JetBrains.Annotations;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Topics;

namespace DorriBex.Mobile.CommonLib.Droid.Services
{
	[RegisterSingleton]
	public class NetworkStatusService : BroadcastReceiver, INetworkStatusService, IAutoInitialise
	{
		private readonly ITopicPublisher _messagePublisher;
		/// <summary>
		/// Null until the first reading, so the first update always publishes even when the device
		/// is offline.
		/// </summary>
		private bool? _online;

		public NetworkStatusService(
			ITopicPublisher messagePublisher)
		{
			_messagePublisher = messagePublisher;
		}

		void Initialise(Context context)
		{
			IntentFilter filter = new IntentFilter();
			filter.AddAction(ConnectivityManager.ConnectivityAction);
			context.RegisterReceiver(this, filter);

			NetworkStatus_Update(context);
		}

		public override void OnReceive(Context context, Intent intent)
		{
			NetworkStatus_Update(context);
		}

		private void NetworkStatus_Update([NotNull] Context context)
		{
			if (context == null)
			{
				return;
			}

			var manager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
			// A missing connectivity service or no active network both count as offline.
			NetworkInfo activeNetwork = manager?.ActiveNetworkInfo;
			bool isOnline = false;

			if (activeNetwork != null)
			{
				isOnline = activeNetwork.IsConnected;
			}

			// Publishing only on a real change keeps repeated broadcasts with the same state from
			// producing duplicate topics.
			if (_online == null || _online != isOnline)
			{
				_online = isOnline;

				_messagePublisher.Publish(new NetworkStateChangedTopic());
			}
		}

		public bool Online => _online ?? false;
	}
}

/*
 * Shared base for the app's dialog fragments, combining a DiContext built at construction with
 * manually tracked topic subscriptions. Subclasses call Subscribe, which records the token
 * returned by the topic subscriber. OnPause unsubscribes every recorded token and empties the set,
 * so subscriptions last only until the next pause and must be made again afterwards, for example
 * in OnResume. Display_GetSize gives the usable window size and needs Dialog to exist.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Microsoft.Extensions.Logging;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Contexts;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TopicLib.Messaging;
using AndroidX.Fragment.App;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using ArgumentAttribute = DorriBex.Mobile.CommonLib.Droid.Attributes.ArgumentAttribute;
using System.Drawing;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Base
{
    public abstract class DialogFragmentBase : AndroidX.Fragment.App.DialogFragment
    //----------------------------------------------
    {
        protected readonly DiContext _diContext;
        //
        [Inject] protected readonly ILogger                 _logger;
        [Inject] protected readonly IAppContext             _appContext;
        [Inject] protected readonly ISettingsRepository     _settingsRepository;
        [Inject] protected readonly ILocalisationRepository _localisationRepository;
        [Inject] protected readonly IThreadManager          _threadManager;
        /// <summary>
        /// Private, so subclasses subscribe only through Subscribe, which records every token for
        /// OnPause to release.
        /// </summary>
        [Inject] private readonly   ITopicSubscriber        _messageHubSubscriber;
        [InjectNotRequired]
        protected readonly INavigationProvider _navigationProvider;
        //
        private readonly HashSet<TopicSubscriptionToken> _subscriptionTokens = new HashSet<TopicSubscriptionToken>();
        //
        //----------------------------------------------
        //
        protected DialogFragmentBase()
        //----------------------------------------------
        {
            _diContext = new DiContext(this);
        }

        //
        //----------------------------------------------
        //
        protected override void Dispose(bool disposing)
        //----------------------------------------------
        {
            _diContext.Dispose();

            base.Dispose(disposing);
        }

        //
        //----------------------------------------------
        //
        public override void OnPause()
        //----------------------------------------------
        {
            base.OnPause();

            // Every token recorded since the last pause is released here, whatever topic it
            // belongs to.
            foreach (var token in _subscriptionTokens)
            {
                _messageHubSubscriber.Unsubscribe(token);
            }

            // The set is cleared after the loop so that it is not modified while it is being
            // enumerated.
            _subscriptionTokens.Clear();
        }

        protected void Subscribe<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : class, ITopicMessage
        {
            // Each call adds a separate subscription; the set drops a token only if it equals one
            // already held.
            _subscriptionTokens.Add(_messageHubSubscriber.Subscribe(deliveryAction));
        }

        protected Size Display_GetSize()
        {
            // On API 30 and later the size comes from the window metrics minus the system-bar
            // insets, which count even when the bars are hidden. For example, bounds of 1080x2400
            // with a 63-pixel status bar and a 126-pixel navigation bar give 1080x2211.
            if (_appContext.IsApi30Plus)
            {
                var metrics = this.Dialog.Window.WindowManager.CurrentWindowMetrics;
                var insets = metrics.WindowInsets.GetInsetsIgnoringVisibility(WindowInsets.Type.SystemBars());
                return new Size(metrics.Bounds.Width() - insets.Left - insets.Right, metrics.Bounds.Height() - insets.Top - insets.Bottom);
            }
            else
            {
                var size = new Android.Graphics.Point();
                // Older APIs use the deprecated DefaultDisplay.GetSize, which fills the Point with
                // the display size available to the app.
                this.Dialog.Window.WindowManager.DefaultDisplay.GetSize(size);
                return new Size(size.X, size.Y);
            }
        }
    }
}

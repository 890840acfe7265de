/*
 * Shared base for the app's fragments. It builds a DiContext and a SubscriptionContext at
 * construction, subscribes in OnStart and unsubscribes in OnStop, and makes each subclass declare
 * which PageEnum page it belongs to. ArgumentsBundle and ArgumentsLoad are a pair driven by
 * ArgumentAttribute: a subclass sets its marked members, calls ArgumentsBundle to copy them into
 * Arguments, and calls ArgumentsLoad when its view is created, so the values come back after the
 * fragment is recreated from saved state. HideKeyboard dismisses the soft keyboard from whichever
 * view holds focus in the host activity.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.Fragment.App;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Contexts;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Contexts;
using DorriBex.Mobile.CommonLib.Interfaces;
using ArgumentAttribute = DorriBex.Mobile.CommonLib.Droid.Attributes.ArgumentAttribute;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Base
{
    public abstract class FragmentBase : Fragment
    //----------------------------------------------
    {
        protected readonly DiContext          _diContext;
        private readonly   SubscriptionContext _subscriptionContext;
        //
        [Inject] protected readonly IServiceProvider        _serviceProvider;
        [Inject] protected readonly IAppContext             _appContext;
        [Inject] protected readonly ISettingsRepository     _settingsRepository;
        [Inject] protected readonly ILocalisationRepository _localisationRepository;
        [Inject] protected readonly IAlertViewFactory       _alertViewFactory;
        [Inject] protected readonly IThreadManager          _threadManager;
        /// <summary>
        /// Optional dependencies, so every use below goes through ?. and does nothing when the
        /// value is absent.
        /// </summary>
        [InjectNotRequired]
        protected readonly IToolBarProvider _toolBarProvider;
        [InjectNotRequired]
        protected readonly INavigationProvider _navigationProvider;
        //
        public abstract PageEnum TabSelected { get; }

        //
        //----------------------------------------------
        //
        protected FragmentBase()
        //----------------------------------------------
        {
            _diContext = new DiContext(this);
            _subscriptionContext = new SubscriptionContext(this);
        }

        protected void ArgumentsBundle()
        {
            var args = new Bundle();

            // GetFields on the runtime type returns that type's own private fields plus inherited
            // public and protected ones, but not private fields declared in base classes. A marked
            // private field therefore has to be declared on the concrete class.
            var fields = this.GetType()
                             .GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            foreach (var fieldInfo in fields)
            {
                // Only the first ArgumentAttribute is used, and because inherit is false, only
                // attributes declared directly on the member count.
                var attribute = fieldInfo.GetCustomAttributes(false).OfType<ArgumentAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    attribute.Bundle(this, fieldInfo, args);
                }
            }

            var properties = this.GetType()
                                 .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            foreach (var propertyInfo in properties)
            {
                var attribute = propertyInfo.GetCustomAttributes(false).OfType<ArgumentAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    attribute.Bundle(this, propertyInfo, args);
                }
            }

            // This replaces any previous Arguments wholesale. Android rejects new Arguments once a
            // fragment is added and its state is saved, so call this before the fragment is shown.
            this.Arguments = args;
        }

        protected void ArgumentsLoad()
        {
            // With no Arguments, as for a fragment that was never bundled, marked members keep
            // their current values.
            if (this.Arguments == null) return;

            var fields = this.GetType()
                             .GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            foreach (var fieldInfo in fields)
            {
                var attribute = fieldInfo.GetCustomAttributes(false).OfType<ArgumentAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    // Fields are handled before properties, in the same order as ArgumentsBundle.
                    attribute.Load(this, fieldInfo, this.Arguments);
                }
            }

            var properties = this.GetType()
                                 .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            foreach (var propertyInfo in properties)
            {
                var attribute = propertyInfo.GetCustomAttributes(false).OfType<ArgumentAttribute>().FirstOrDefault();
                if (attribute != null)
                {
                    attribute.Load(this, propertyInfo, this.Arguments);
                }
            }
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
        public override void OnStart()
        //----------------------------------------------
        {
            // Subscribing before base.OnStart and unsubscribing after base.OnStop keeps topic
            // handlers active for the whole started period.
            _subscriptionContext.Subscribe();

            base.OnStart();
        }

        //
        //----------------------------------------------
        //
        public override void OnStop()
        //----------------------------------------------
        {
            base.OnStop();

            _subscriptionContext.UnSubscribe();
        }

        //
        //----------------------------------------------
        //
        public void HideKeyboard()
        //----------------------------------------------
        {
            // With no focused view, or no attached Activity, there is nothing to hide and the
            // method returns without acting.
            var view = this.Activity?.CurrentFocus;

            if (view != null)
            {
                var imm = (InputMethodManager)this.Activity?.GetSystemService(Context.InputMethodService);
                // None hides the keyboard whether or not the user opened it explicitly.
                imm?.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
            }
        }

        //
        //----------------------------------------------
        //
        public virtual bool ActionBar_LeftClicked()
        //----------------------------------------------
        {
            // Returns false unless a subclass overrides it.
            return false;
        }
    }
}

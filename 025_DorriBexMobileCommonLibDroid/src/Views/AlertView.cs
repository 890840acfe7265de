/*
 * Wraps an Android AlertDialog built for the current activity, either as a list of options or with
 * positive and negative buttons, and shows it on the UI thread. Show dismisses any current
 * progress dialog, creates the dialog and registers this object as its show and dismiss listener.
 * If AutoCloseTimer_Set was called before showing, OnShow picks a default button and starts a 250
 * ms timer. Each tick writes the remaining seconds into that button's label on the UI thread and
 * clicks the button once less than one second remains. OnDismiss stops and releases the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using NodaTime;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using Application = Android.App.Application;
using Color = Android.Graphics.Color;
using Timer = System.Timers.Timer;

namespace DorriBex.Mobile.CommonLib.Droid.Views
{
	public class AlertView : Java.Lang.Object, IAlertView, IDialogInterfaceOnDismissListener, IDialogInterfaceOnShowListener
	{
		private readonly IAppContextBase _appContext;
		private AlertDialog _alertView;
		private readonly IThreadManager _threadManager;
		private readonly IClock _clock;
		private readonly AlertDialog.Builder _builder;
		private System.Timers.Timer _closeTimer;
		private NodaTime.Instant _endInstant;
		private Button _defaultButton;
		private int? _autoCloseTimeMS;
		private string _defaultButtonText = "";

		private AlertView(IAppContextBase appContext, IThreadManager threadManager, IClock clock, string title,
			string message, Dictionary<Guid, string> options, Action<Guid> onOptionChosen)
		{
			_appContext = appContext;
			_threadManager = threadManager;
			_clock = clock;
			_builder = new AlertDialog.Builder(appContext.ActivityCurrent);

			_builder.SetTitle(title);
			// The message is set only when no options are given.
			if (options == null || options.Count == 0)
			{
				_builder.SetMessage(message);
			}
			_builder.SetCancelable(false);
			_builder.SetItems(options.Values.Select(x => x).ToArray(), (_, e) =>
			{
				// e.Which is the tapped item's position. ElementAt maps it to the key at that
				// position in the dictionary's enumeration order, the same order in which Values
				// built the item list.
				var selected = options.ElementAt(e.Which).Key;

				onOptionChosen(selected);
			});
		}

		private AlertView(IAppContextBase appContext, IThreadManager threadManager, IClock clock, string title,
			string message, string positiveButton, Action onPositiveButtonClicked, string negativeButton,
			Action onNegativeButtonClicked)
		{
			_appContext = appContext;
			_threadManager = threadManager;
			_clock = clock;
			_builder = new AlertDialog.Builder(appContext.ActivityCurrent);

			_builder.SetTitle(title);
			_builder.SetMessage(message);
			_builder.SetCancelable(false);

			AddActions(_builder, positiveButton, onPositiveButtonClicked, negativeButton, onNegativeButtonClicked);
		}

		private void AddActions(AlertDialog.Builder builder, string positiveButton, Action onPositiveButtonClicked,
			string negativeButton, Action onNegativeButtonClicked)
		{
			// A null or empty label leaves that button out of the dialog entirely.
			if (!string.IsNullOrEmpty(positiveButton))
			{
				builder.SetPositiveButton(positiveButton, (_, _) => { onPositiveButtonClicked?.Invoke(); });
			}

			if (!string.IsNullOrEmpty(negativeButton))
			{
				builder.SetNegativeButton(negativeButton, (_, _) => { onNegativeButtonClicked?.Invoke(); });
			}
		}

		public void Show()
		{
			_threadManager.RunOnUiThread(()=>
			{
				_appContext.ProgressDialog_Current?.Dismiss();
				// The dialog is created only at show time, so _alertView stays null until then and
				// SetIcon called earlier has no effect.
				_alertView = _builder.Create();
				_alertView?.SetOnShowListener(this);
				_alertView?.SetOnDismissListener(this);
				_alertView?.Show();
			});
		}

		public void AutoCloseTimer_Set(int closeTimeMS)
		{
			_autoCloseTimeMS = closeTimeMS;
		}

		public void OnShow(IDialogInterface dialog)
		{
			// Setup runs only when an auto-close time was set and no timer is already running.
			if (_closeTimer == null && _autoCloseTimeMS != null)
			{
				// The negative button is preferred; the positive one is used when the negative is
				// absent or has no text.
				_defaultButton = _alertView.GetButton((int)DialogButtonType.Negative);
				if (_defaultButton == null || string.IsNullOrEmpty(_defaultButton.Text))
				{
					_defaultButton = _alertView.GetButton((int)DialogButtonType.Positive);
				}

				if (_defaultButton == null || string.IsNullOrEmpty(_defaultButton.Text))
				{
					//no button to close with
					return;
				}

				// The plain label is kept so each tick rebuilds the text instead of appending to
				// the previous countdown.
				_defaultButtonText = _defaultButton.Text;

				_closeTimer = new Timer();
				_closeTimer.Elapsed += _closeTimer_Elapsed;
				_closeTimer.Interval = 250;
				_closeTimer.Start();
				// Deadline is now plus the requested time. For example, 5000 ms set at
				// 10:00:00.000 closes the dialog at about 10:00:05.
				_endInstant = _clock.GetCurrentInstant().Plus(Duration.FromMilliseconds(_autoCloseTimeMS.Value));
			}
		}

		/// <summary>
		/// Elapsed fires on a thread-pool thread, so all view access is marshalled to the UI
		/// thread.
		/// </summary>
		private void _closeTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			_threadManager.RunOnUiThread(() =>
			{
				// The cast truncates toward zero. With 3.7 s left the button reads "OK (3)"; with
				// 0.9 s left the value is 0 and the dialog closes.
				var secondsRemaining = (int)(_endInstant - _clock.GetCurrentInstant()).TotalSeconds;

				if (secondsRemaining < 1)
				{
					//finished - close
					_closeTimer?.Stop();

					if (_alertView != null && _alertView.IsShowing)
					{
						// Clicking the default button runs its callback and closes the dialog,
						// which in turn triggers OnDismiss.
						_defaultButton?.CallOnClick();
					}
				}
				else
				{
					if (_defaultButton != null)
					{
						_defaultButton.Text = $"{_defaultButtonText} ({secondsRemaining})";
					}
				}
			});
		}

		public void SetIcon(int icon)
		{
			_alertView?.SetIcon(icon);
		}

		/// <summary>
		/// Unhooking the handler and clearing the field lets a later OnShow start a fresh timer.
		/// </summary>
		public void OnDismiss(IDialogInterface dialog)
		{
			if (_closeTimer != null)
			{
				_closeTimer.Stop();
				_closeTimer.Elapsed -= _closeTimer_Elapsed;
				_closeTimer = null;
			}
		}
	}
}

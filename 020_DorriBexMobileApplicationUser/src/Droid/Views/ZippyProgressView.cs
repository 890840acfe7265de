/*
 * Shows a non-cancelable dialog with a message and an indeterminate progress bar over the app
 * context's current activity. While the dialog is shown, this object registers itself as the
 * context's current progress dialog. Hide, Dismiss and Dispose close the dialog on the UI thread
 * through the thread manager and clear that registration. Show builds a new dialog on each call
 * and keeps only the latest one in its field.
 */
using System;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;


namespace DorriBex.Mobile.Application.User.Droid.Views
{
    class ZippyProgressView : IProgressView
    {
        Android.App.Dialog _progressDialog;

        readonly Activity _activity;
        readonly IAppContextBase _appContext;
        readonly IThreadManager _threadManager;

        readonly string _message;

        ZippyProgressView(Activity activity, IAppContextBase appContext, IThreadManager threadManager, string title, string message)
        {
            _activity = activity;
            _appContext = appContext;
            _threadManager = threadManager;

            _message = message;
        }

        #region IProgressView

        public void Show()
        {
            // Without a current activity there is nothing to host the dialog, so Show returns and
            // leaves the registration unchanged.
            if (_appContext.ActivityCurrent == null) { return; }

            _appContext.ProgressDialog_Current = this;

            _progressDialog = new Android.App.Dialog(_appContext.ActivityCurrent);
            _progressDialog.SetContentView(Resource.Layout.activity_progress);
            _progressDialog.FindViewById<TextView>(Resource.Id.message_label).Text = _message;
            _progressDialog.SetCancelable(false);
            _progressDialog.FindViewById<ProgressBar>(Resource.Id.progress_control).Indeterminate = true;
            _progressDialog.Show();

            // The width is set after Show by copying the window's attributes and widening them to
            // match the parent, so the dialog spans its parent's width.
            if (_progressDialog.Window != null)
            {
                WindowManagerLayoutParams layoutParams = new WindowManagerLayoutParams();
                layoutParams.CopyFrom(_progressDialog.Window.Attributes);
                layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
                _progressDialog.Window.Attributes = layoutParams;
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // The dialog is closed inside the queued action, and the registration is cleared only
            // if a dialog was still open when that action ran.
            _threadManager.RunOnUiThread(() =>
            {
                if (_progressDialog != null)
                {
                    _progressDialog.Dismiss();
                    _progressDialog = null;

                    _appContext.ProgressDialog_Current = null;
                }
            });
        }

        #endregion

        #region IProgressView

        public void Hide()
        {
            Dismiss();
        }

        public void Dismiss()
        {
            if (_progressDialog != null)
            {
                _threadManager.RunOnUiThread(() =>
                {
                    // The field is checked again inside the queued action because another close
                    // may clear it between the outer check and the action running.
                    if (_progressDialog != null)
                    {
                        _progressDialog.Dismiss();
                        _progressDialog = null;
                    }

                    _appContext.ProgressDialog_Current = null;
                });
            }
        }

        #endregion
    }
}

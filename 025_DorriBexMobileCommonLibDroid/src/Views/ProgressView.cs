/*
 * Shows a non-cancelable ProgressDialog over an activity and records itself as the app context's
 * current progress dialog, which AlertView dismisses before showing. Show builds and shows the
 * dialog on the calling thread. Dismiss, Hide and Dispose close the dialog on the UI thread
 * through the thread manager and clear the context's reference. Dismiss checks the dialog both
 * before posting and again inside the callback, because another call may have cleared it in
 * between.
 */
using System;
using Android.App;
using Android.Content;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.CommonLib.Droid.Views
{
	public class ProgressView : IProgressView, IDisposable
	{
		private ProgressDialog _progressDialog;
		private Activity _activity;
		private readonly IAppContextBase _appContext;
		private readonly IThreadManager _threadManager;
		private readonly string _title;
		private readonly string _message;

		private ProgressView(
			Activity activity, 
			IAppContextBase appContext,
			IThreadManager threadManager,
			string title, 
			string message)
		{
			_activity = activity;
			_appContext = appContext;
			_threadManager = threadManager;
			_title = title;
			_message = message;
		}
		
		public void Show()
		{
			// Registered before the dialog exists, so anything dismissing the current progress
			// dialog can reach this instance immediately.
			_appContext.ProgressDialog_Current = this;

			_progressDialog = new ProgressDialog(_activity);
			_progressDialog.SetTitle(_title);
			_progressDialog.SetMessage(_message);
			_progressDialog.SetCancelable(false);
			
			_progressDialog.Show();
		}

		public void Dispose()
		{
			_threadManager.RunOnUiThread(() =>
			{
				if(_progressDialog != null)
				{
					_progressDialog?.Dismiss();
					_progressDialog = null;
					_appContext.ProgressDialog_Current = null;
				}
			});
		}

		public void Hide()
		{
			Dismiss();
		}

		public void Dismiss()
		{
			if(_progressDialog != null)
			{
				_threadManager.RunOnUiThread(() =>
				{
					if(_progressDialog != null)
					{
						_progressDialog?.Dismiss();
						_progressDialog = null;
					}

					// Unlike Dispose, this clears the context reference even when the inner check
					// finds the dialog already gone.
					_appContext.ProgressDialog_Current = null;
				});
			}
		}
	}
}

/*
 * Shows a session-transfer choice dialog and reports the chosen option to the API.
 * SessionTransferInitiated stores the notification, fills up to five layout buttons with its
 * options and records each button's option Guid in _buttonValues. OnClick looks up that Guid,
 * sends it through NotifySessionTransferResult on a background thread with progress, and then
 * dismisses the dialog. The dismiss handler releases the dialog and clears the button map and the
 * stored notification, which lets the next initiation through. SessionTransferProcess shows a
 * plain OK alert that does not touch this state.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Notification;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;

namespace DorriBex.Mobile.Application.User.Droid.Services;

/// <summary>
/// Derives from Java.Lang.Object so it can implement the Java View.IOnClickListener interface and
/// be passed to SetOnClickListener.
/// </summary>
[RegisterSingleton<ISessionTransferService>]
public class SessionTransferService : Java.Lang.Object, 
    ISessionTransferService,
    View.IOnClickListener
{
    private readonly IThreadManager _threadManager;
    private readonly IAlertViewFactory _alertViewFactory;
    private readonly ISettingsRepository _settingsRepository;
    private readonly Common.IApiService _apiService;
    private readonly ILocalisationRepository _localisationRepository;
    private readonly IResultProcessorProvider _resultProcessorProvider;
    private readonly IAppContextBase _appContext;
    /// <summary>
    /// Set while a dialog is showing. NotifySessionTransferResult reads its SessionTransferGuid, so
    /// it must be non-null when a button is clicked.
    /// </summary>
    private SessionTransferInitiatedNotification? _sessionTransferInitiatedNotification;
    private AlertDialog? _alertDialog;
    /// <summary>
    /// Maps each visible button to the option Guid it stands for; the keys are the button objects
    /// themselves.
    /// </summary>
    private readonly Dictionary<View, Guid> _buttonValues = [];

    public SessionTransferService(
        IThreadManager threadManager,
        IAlertViewFactory alertViewFactory,
        ISettingsRepository settingsRepository,
        Common.IApiService apiService,
        ILocalisationRepository localisationRepository,
        IResultProcessorProvider resultProcessorProvider,
        IAppContextBase appContext)
    {
        _threadManager = threadManager;
        _alertViewFactory = alertViewFactory;
        _settingsRepository = settingsRepository;
        _apiService = apiService;
        _localisationRepository = localisationRepository;
        _resultProcessorProvider = resultProcessorProvider;
        _appContext = appContext;
    }

    private void NotifySessionTransferResult(Guid optionChosen)
    {
        // The model is built synchronously, before OnClick dismisses the dialog and the dismiss
        // handler nulls the stored notification.
        var model = new SessionTransferProcessModel
        {
            Result = optionChosen,
            SessionTransferGuid = _sessionTransferInitiatedNotification!.SessionTransferGuid
        };

        _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.SessionTransfer_Progress, async progress =>
        {
            HttpCallMobileResult<SessionTransferProcessResponse> result;
            using (new AppMinExecTime(_settingsRepository.DetailsEdit_MinExecTime))
            {
                result = await _apiService.NotifySessionTransferResultAsync(model);
            }

            // When the result processor rejects the result, the method stops without an alert. The
            // Response! below relies on an accepted result carrying a response.
            if (!_resultProcessorProvider.ProcessApiServiceResponseResult(result))
                return;

            var response = result.Response!;
            progress?.Hide();
            // An alert appears only for a successful response. It is titled Ok, shows the server's
            // message and is posted back to the UI thread.
            if (response.Success)
            {
                _threadManager.RunOnUiThread(() =>
                {
                    _alertViewFactory.CreateOk(
                        response.Success ? _localisationRepository.Ok : _localisationRepository.Error_Title,
                        response.Message).Show();
                });
            }
        });
    }

    public void SessionTransferInitiated(SessionTransferInitiatedNotification sessionTransferInitiatedNotification)
    {
        // A dialog already on screen blocks a new initiation, and the incoming notification is
        // dropped rather than queued.
        if (_alertDialog != null) return;
        _threadManager.RunOnUiThread(() =>
        {
            _sessionTransferInitiatedNotification = sessionTransferInitiatedNotification;
            // Inflates the five-button options layout without a parent; ActivityCurrent must be
            // non-null here.
            var view = TypedView.Inflate(_appContext.ActivityCurrent!.LayoutInflater, null!, false);
            var buttons = new List<Button>
                {
                    view.Button1,
                    view.Button2,
                    view.Button3,
                    view.Button4,
                    view.Button5
                };
            // All buttons start hidden so that only as many as there are options become visible.
            foreach (var button in buttons)
            {
                button.Visibility = ViewStates.Gone;
            }

            int i = 0;
            // Options fill the buttons in order. For example, three options show Button1 to
            // Button3 and leave Button4 and Button5 hidden. The notification must carry at most
            // five options, since buttons[5] does not exist.
            foreach (var optionOnMessage in sessionTransferInitiatedNotification.Options)
            {
                var button = buttons[i];
                button.Visibility = ViewStates.Visible;
                button.SetOnClickListener(this);
                button.Text = optionOnMessage.Value;
                _buttonValues[button] = optionOnMessage.Key;

                i++;
            }

            var builder = new AlertDialog.Builder(_appContext.ActivityCurrent!);
            builder.SetView(view.View);
            builder.SetTitle(_localisationRepository.SessionTransfer_PopupTitle);
            builder.SetMessage(sessionTransferInitiatedNotification.Message);
            // Show returns the dialog, and its dismiss subscription later resets all per-dialog
            // state.
            _alertDialog = builder.Show();
            if (_alertDialog != null)
            {
                _alertDialog.DismissEvent += _alertDialog_DismissEvent;
            }
        });
    }

    /// <summary>
    /// Runs on every dismissal, whether from a button click or from the user cancelling the dialog.
    /// It unsubscribes itself and disposes of the dialog before clearing the shared state.
    /// </summary>
    private void _alertDialog_DismissEvent(object? sender, EventArgs e)
    {
        if (_alertDialog != null)
        {
            _alertDialog.DismissEvent -= _alertDialog_DismissEvent;
            _alertDialog.Dispose();
            _alertDialog = null;
        }

        _buttonValues.Clear();
        _sessionTransferInitiatedNotification = null;
    }

    public void SessionTransferProcess(SessionTransferProcessNotification notification)
    {
        _threadManager.RunOnUiThread(() =>
        {
            _alertViewFactory.CreateOk(
                _localisationRepository.SessionTransfer_PopupTitle,
                notification.Message).Show();
        });
    }

    public void OnClick(View? v)
    {
        if (v == null) return;
        // A click on a view that is not in the map still dismisses the dialog, but no choice is
        // reported.
        if (_buttonValues.TryGetValue(v, out var value))
        {
            NotifySessionTransferResult(value);
        }

        _alertDialog?.Dismiss();
    }

    /// <summary>
    /// Typed wrapper over the session_transfer_options layout that inflates or adopts a view and
    /// looks up its five result buttons by id.
    /// </summary>
    private class TypedView
    {
        public View View { get; private set; } = default!;
        public Button Button1 { get; private set; } = default!;
        public Button Button2 { get; private set; } = default!;
        public Button Button3 { get; private set; } = default!;
        public Button Button4 { get; private set; } = default!;
        public Button Button5 { get; private set; } = default!;

        public static int LayoutResource = Resource.Layout.session_transfer_options;

        public static TypedView Inflate(LayoutInflater layoutInflater)
        {
            return new TypedView(layoutInflater, null);
        }

        public static TypedView Inflate(LayoutInflater layoutInflater, ViewGroup rootView)
        {
            return new TypedView(layoutInflater, rootView);
        }

        public static TypedView Inflate(LayoutInflater layoutInflater, ViewGroup rootView, bool attachToRoot)
        {
            return new TypedView(layoutInflater, rootView, attachToRoot);
        }

        public static TypedView Attach(View view)
        {
            return new TypedView(view);
        }

        private TypedView(LayoutInflater layoutInflater, ViewGroup rootView)
        {
            AttachToView(layoutInflater.Inflate(LayoutResource, rootView));
        }

        private TypedView(LayoutInflater layoutInflater, ViewGroup rootView, bool attachToRoot)
        {
            AttachToView(layoutInflater.Inflate(LayoutResource, rootView, attachToRoot));
        }

        private TypedView(View view)
        {
            AttachToView(view);
        }

        /// <summary>
        /// The button lookups use null-forgiving operators, so the layout must contain all five ids
        /// for these properties to be non-null.
        /// </summary>
        private void AttachToView(View view)
        {
            View = view;
            
            Button1 = View.FindViewById<Button>(Resource.Id.ButtonSessionTransferResultOne)!;
            Button2 = View.FindViewById<Button>(Resource.Id.ButtonSessionTransferResultTwo)!;
            Button3 = View.FindViewById<Button>(Resource.Id.ButtonSessionTransferResultThree)!;
            Button4 = View.FindViewById<Button>(Resource.Id.ButtonSessionTransferResultFour)!;
            Button5 = View.FindViewById<Button>(Resource.Id.ButtonSessionTransferResultFive)!;
        }
    }
}

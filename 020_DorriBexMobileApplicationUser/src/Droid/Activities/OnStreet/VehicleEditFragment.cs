/*
 * Edits one existing vehicle. Initialise must supply the model before the view is created, because
 * View_Initialise reads _model to fill the inputs. Each input handler writes its value straight
 * into _model, and most then call ErrorsUpdate, which revalidates the whole model and enables or
 * disables the save button. Save and remove send their requests on a background thread. On success
 * they update the local database on the UI thread and pop back. Button click handlers are attached
 * in OnStart and detached in OnStop, so they are live only while the fragment is started.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using NodaTime.Extensions;
using System;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Utilities;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;

public class VehicleEditFragment : FragmentBase, DatePickerDialog.IOnDateSetListener
{
    /// <summary>
    /// Layout inflated by LoadViews for this fragment.
    /// </summary>
    public static int LayoutResource = Resource.Layout.VehicleEditFragment;
    //
    private TextView? _plateDetailsTextField;
    //
    private TextInputView _displayNameInput = null!;
    private DropDownInputView _typeInput = null!;
    private SwitchInputView _lprInput = null!;
    private TextView? _preAuthLabel;
    private SwitchInputView _tempInput = null!;
    private DateInputView _expiryInput = null!;
    //
    private Button? _nextButton;
    private Button? _deleteButton;
    //
    private bool? _isValid;
    [InjectAttribute] private readonly IProgressViewFactory? _progressViewFactory = null!;
    [InjectAttribute] private readonly IApiService? _apiService = null;
    [InjectAttribute] private readonly IClock? _clock = null;
    [InjectAttribute] private readonly IResultProcessorProvider? _resultProcessorProvider = null!;
    [InjectAttribute] private readonly IServiceScopeFactory? _factory = null!;

    /// <summary>
    /// The vehicle being edited, shared by every handler and request builder; Initialise must set
    /// it before OnCreateView runs.
    /// </summary>
    protected VehicleModel _model = null!;

    public override PageEnum TabSelected => PageEnum.Payment;

    public void Initialise(VehicleModel item)
    {
        _model = item;
    }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container,
            Bundle? savedInstanceState)
    {
        // Views must be found before View_Initialise binds them to the model.
        var view = this.LoadViews(inflater, container);
        View_Initialise();
        return view;
    }

    public override void OnStart()
    {
        base.OnStart();
        _nextButton!.Click += _nextButton_Click;
        _deleteButton!.Click += _deleteButton_Click;
        // Heading and toolbar are re-applied on every start, since the toolbar is shared with
        // other pages.
        View_InitialiseForDisplay();
    }

    private void _deleteButton_Click(object? sender, EventArgs e)
    {
        OnRemove();
    }

    private void _nextButton_Click(object? sender, EventArgs e)
    {
        OnNext();
    }

    /// <summary>
    /// Called on each ErrorsUpdate so that the expiry input is shown only while the vehicle is
    /// marked temporary.
    /// </summary>
    private void TemporaryUpdated()
    {
        if (_model.Temporary)
        {
            _expiryInput.Visibility = ViewStates.Visible;
        }
        else
        {
            _expiryInput.Visibility = ViewStates.Gone;
        }
    }

    public override void OnStop()
    {
        base.OnStop();
        _nextButton!.Click -= _nextButton_Click;
        _deleteButton!.Click -= _deleteButton_Click;
    }

    private void UpdateButton()
    {
        // A null validity (not yet computed) counts as invalid, leaving the button disabled.
        _nextButton!.Enabled = _isValid ?? false;
    }

    private void _date_Clicked()
    {
        HideKeyboard();
        // Opens on the stored expiry, or on today's date from the injected clock when none is set.
        var defaultDate = _model.ExpiryDateLocal ?? _clock!.LocalDateTime().Date;

        // Android's DatePickerDialog uses zero-based months, so March (3) is passed as 2.
        var dlg = new DatePickerDialog(this.Context, this, defaultDate.Year, defaultDate.Month - 1, defaultDate.Day);
        dlg!.Show();
    }

    public void OnDateSet(DatePicker? view, int year, int month, int dayOfMonth)
    {
        // Converts the zero-based month back: a picked month of 2 becomes NodaTime month 3.
        var localDate = new LocalDate(year, month + 1, dayOfMonth);
        _model.ExpiryDateLocal = localDate;
        _expiryInput.UpdateValue(localDate);

        // Revalidates so that a past or newly supplied expiry updates the error state and the save
        // button.
        ErrorsUpdate();
    }

    private View? LoadViews(LayoutInflater inflater, ViewGroup? container)
    {
        var view = inflater.Inflate(LayoutResource, container, false);
        LoadViews(view);
        return view;
    }

    private void LoadViews(View rootView)
    {
        _plateDetailsTextField = rootView.FindViewById<TextView>(Resource.Id.plate_details_text);
        _displayNameInput = rootView.FindViewById<TextInputView>(Resource.Id.displayName_input);
        _typeInput = rootView.FindViewById<DropDownInputView>(Resource.Id.type_input);
        _lprInput = rootView.FindViewById<SwitchInputView>(Resource.Id.lpr_input);
        _preAuthLabel = rootView.FindViewById<TextView>(Resource.Id.preAuth_label);
        _tempInput = rootView.FindViewById<SwitchInputView>(Resource.Id.temp_input);
        _expiryInput = rootView.FindViewById<DateInputView>(Resource.Id.expiry_input);
        //
        _nextButton = rootView.FindViewById<Button>(Resource.Id.next_button);
        _deleteButton = rootView.FindViewById<Button>(Resource.Id.delete_button);
    }

    /// <summary>
    /// Reads whether a credit card is stored, using a short-lived DI scope for the repository, then
    /// binds every input to its model value and change handler and runs a first validation.
    /// </summary>
    private void View_Initialise()
    {
        bool creditCardExists;
        using (var scope = _factory!.CreateScope())
        {
            var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            creditCardExists = dbRepository.CreditCard_Exists();
        }
        //
        _nextButton?.SetTitle(_localisationRepository.Vehicle_Save_Button);
        _deleteButton!.SetTitle(_localisationRepository.Vehicle_Remove_Button);
        //
        _displayNameInput.SetInitialValues(_localisationRepository.Vehicle_Add_DisplayName,
            _model.DisplayName,
            this._displayName_TextChanged);
        _typeInput.SetInitialValues(_localisationRepository.Vehicle_Add_Type,
            _model.Type.ToString(),
            this._type_Clicked);
        // Without a stored card, the LPR switch keeps the same handler but its label becomes the
        // missing-card warning, styled as a warning.
        if (creditCardExists)
        {
            _lprInput.SetInitialValues(_localisationRepository.Vehicle_Add_Lpr,
                _model.Lpr,
                this._lpr_Clicked);
        }
        else
        {
            _lprInput.SetInitialValues(_localisationRepository.Vehicle_CreditCard_Missing_Warning,
                _model.Lpr,
                this._lpr_Clicked);
            _lprInput.TextAsWarning_Set();
        }
        _tempInput.SetInitialValues(_localisationRepository.Vehicle_Add_Temporary,
            _model.Temporary,
            this._temporary_Clicked);
        _expiryInput.SetInitialValues(_localisationRepository.Vehicle_Add_Expiry,
            _model.ExpiryDateLocal,
            this._date_Clicked,
            _localisationRepository,
            "No Expiry");

        // Header shows the plate followed by StateSmall in parentheses; the plate itself has no
        // input here.
        _plateDetailsTextField!.Text = $"{_model.Plate} ({_model.StateSmall})";
        _preAuthLabel!.Text = _localisationRepository.Vehicle_PreAuth_Instructions;
        //
        ErrorsUpdate();
    }

    private void View_InitialiseForDisplay()
    {
        _toolBarProvider?.Heading_Set(_localisationRepository.Vehicle_Edit_Heading);
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
    }

    /// <summary>
    /// A null text is stored as an empty string, so the length check in ErrorsUpdate never meets
    /// null.
    /// </summary>
    private void _displayName_TextChanged(string? text)
    {
        _model.DisplayName = text ?? "";
        this.ErrorsUpdate();
    }

    private void _lpr_Clicked(bool isChecked)
    {
        _model.Lpr = isChecked;
        //
        HideKeyboard();
    }

    /// <summary>
    /// Revalidates because switching Temporary on makes an expiry date required and shows the
    /// expiry input.
    /// </summary>
    private void _temporary_Clicked(bool isChecked)
    {
        _model.Temporary = isChecked;
        //
        HideKeyboard();
        this.ErrorsUpdate();
    }

    private void _type_Clicked()
    {
        HideKeyboard();
        // Popup lists the four selectable types keyed by their VehicleTypeGuid; the choice comes
        // back through Type_Selected.
        _navigationProvider?.PopupView<SelectDictionaryDialogFragment>(true, (c) =>
        {
            c.AddItem(VehicleTypeGuid.Car.ToGuid(), VehicleTypeEnum.Car.GetDescription(_localisationRepository));
            c.AddItem(VehicleTypeGuid.Bike.ToGuid(), VehicleTypeEnum.Bike.GetDescription(_localisationRepository));
            c.AddItem(VehicleTypeGuid.Truck.ToGuid(), VehicleTypeEnum.Truck.GetDescription(_localisationRepository));
            c.AddItem(VehicleTypeGuid.Other.ToGuid(), VehicleTypeEnum.Other.GetDescription(_localisationRepository));
            //
            c.Initialise(_localisationRepository.Login_Register_State_Choose_Heading,
                _localisationRepository.Login_Register_State_Choose_Cancel,
                Type_Selected);
        });
    }

    private void Type_Selected(Guid guid, string name)
    {
        // Turns the picked guid back into the enum through VehicleTypeGuid's explicit conversion.
        _model.Type = (VehicleTypeEnum)new VehicleTypeGuid(guid);

        this.ErrorsUpdate();
    }

    /// <summary>
    /// Recomputes validity from scratch on each call. It starts valid and any failed rule clears
    /// it: display name needs at least 2 characters, type must not be Unknown, and a temporary
    /// vehicle needs an expiry no earlier than today.
    /// </summary>
    private void ErrorsUpdate()
    {
        bool isValid = true;

        // LPR and temporary have no rules, so their error state is always cleared.
        _lprInput.ErrorSet();
        _tempInput.ErrorSet();
        //
        if (_model.DisplayName.Length < 2)
        {
            // A field the user has not touched shows a neutral indicator instead of an error, but
            // it still counts as invalid; "A" (length 1) therefore keeps Save disabled either way.
            if (_displayNameInput.HasEdited)
            {
                _displayNameInput.ErrorSet(_localisationRepository.Vehicle_DisplayName_Invalid,
                    InputIndicatorEnum.Invalid);
            }
            else
            {
                _displayNameInput.ErrorSet("", InputIndicatorEnum.Default);
            }
            isValid = false;
        }
        else
        {
            _displayNameInput.ErrorSet();
        }
        //
        if (_model.Type == VehicleTypeEnum.Unknown)
        {
            if (_typeInput.HasEdited)
            {
                // The type input receives its current description as well as the error, so the
                // shown text stays in step with the model.
                _typeInput.ErrorSet(_model.Type.GetDescription(_localisationRepository),
                    _localisationRepository.Vehicle_Type_Invalid,
                    InputIndicatorEnum.Invalid);
            }
            else
            {
                _typeInput.ErrorSet(_model.Type.GetDescription(_localisationRepository),
                    "",
                    InputIndicatorEnum.Default);
            }
            isValid = false;
        }
        else
        {
            _typeInput.ErrorSet(_model.Type.GetDescription(_localisationRepository),
                "",
                InputIndicatorEnum.Valid);
        }
        //
        if (_model.Temporary)
        {
            if (!_model.ExpiryDateLocal.HasValue)
            {
                _expiryInput.ErrorSet(_localisationRepository.Vehicle_Expiry_Required,
                    InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else if (_model.ExpiryDateLocal.Value < _clock!.LocalDateTime().Date)
            {
                _expiryInput.ErrorSet(_localisationRepository.Vehicle_Expiry_Invalid,
                    InputIndicatorEnum.Invalid);
                isValid = false;
            }
            else
            {
                _expiryInput.ErrorSet("", InputIndicatorEnum.Valid);
            }

            this.TemporaryUpdated();
        }
        else
        {
            this.TemporaryUpdated();
        }
        //
        if (_isValid != isValid)
        {
            _isValid = isValid;
            //
            UpdateButton();
        }
    }

    /// <summary>
    /// Sends a remove request for the model's guid behind a progress overlay. On success it flags
    /// the local record as deleted and navigates back; a server error message is shown in an alert
    /// instead.
    /// </summary>
    private void OnRemove()
    {
        var progress = _progressViewFactory!.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
        progress.Show();

        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<VehicleRemoveResponse> result;
                using (new AppMinExecTime(RelativeTimesMs._1Second)) // NOTE: Minimum processing overlay
                {
                    var request = new VehicleRemoveRequest()
                    {
                        Guid = _model.Guid
                    };
                    result = await _apiService!.VehicleRemove(request);
                    // If the result processor rejects the response, this return skips the UI step,
                    // and the finally block still dismisses the overlay.
                    if (!_resultProcessorProvider!.ProcessApiServiceResponseResult(result))
                    {
                        return;
                    }
                }
                //
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    // An empty error message is taken as success.
                    if (String.IsNullOrEmpty(result.Response.ErrorMessage))
                    {
                        using (var scope = _factory!.CreateScope())
                        {
                            var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                            var vehicle = dbRepository.Vehicle_Get(_model.Guid);
                            if (vehicle is not null)
                            {
                                // The local row is flagged Deleted and saved rather than removed;
                                // when no local row exists, it still navigates back.
                                vehicle.Deleted = true;
                                dbRepository.Save(vehicle);
                            }
                        }

                        _navigationProvider?.Pop();
                    }
                    else
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, result.Response.ErrorMessage).Show();
                    }
                });
            }
            finally
            {
                progress.Dismiss();
            }
        });
    }

    /// <summary>
    /// Sends the edited fields behind a progress overlay. On success it copies the server's
    /// returned item into the matching local record and navigates back; a server error message is
    /// shown in an alert instead.
    /// </summary>
    private void OnNext()
    {
        var progress = _progressViewFactory!.Create(_localisationRepository.Login_Register_Page1_PleaseWait);
        progress.Show();

        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                HttpCallMobileResult<VehicleEditResponse> result;
                using (new AppMinExecTime(RelativeTimesMs._1Second)) // NOTE: Minimum processing overlay
                {
                    var request = new VehicleEditRequest()
                    {
                        DisplayName = _model.DisplayName,
                        Guid = _model.Guid,
                        Type = _model.Type.ToGuid()!,
                        Lpr = _model.Lpr,
                    };
                    // Temporary vehicles send their expiry with the device's default tz database
                    // zone id; otherwise both are reset to default, so no expiry is sent.
                    if (_model.Temporary)
                    {
                        request.ExpireDateLocal = _model.ExpiryDateLocal;
                        request.TimeZone = _clock!.InTzdbSystemDefaultZone().Zone.Id;
                    }
                    else
                    {
                        request.ExpireDateLocal = default;
                        request.TimeZone = default;
                    }
                    result = await _apiService!.VehicleEdit(request);
                    if (!_resultProcessorProvider!.ProcessApiServiceResponseResult(result))
                    {
                        return;
                    }
                }
                //
                await _threadManager.RunOnUiThreadAsync(() =>
                {
                    if (String.IsNullOrEmpty(result.Response.ErrorMessage))
                    {
                        using (var scope = _factory!.CreateScope())
                        {
                            var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                            // The local record is found by the guid the server returns, not by the
                            // model's guid, and every saved field comes from the response.
                            var guid = new VehicleGuid(result.Response.Item.Guid);
                            var vehicle = dbRepository.Vehicle_Get(guid);
                            if (vehicle is not null)
                            {
                                vehicle.Guid = guid;
                                vehicle.DisplayName = result.Response.Item.DisplayName;
                                vehicle.Lpr = result.Response.Item.Lpr;
                                vehicle.Type = (VehicleTypeEnum)result.Response.Item.Type;
                                vehicle.ExpiryDateLocal = result.Response.Item.ExpireDateLocal;
                                dbRepository.Save(vehicle);
                            }
                        }

                        _navigationProvider?.Pop();
                    }
                    else
                    {
                        _alertViewFactory.CreateOk(_localisationRepository.Error_Title, result.Response.ErrorMessage).Show();
                    }
                });
            }
            finally
            {
                progress.Dismiss();
            }
        });
    }
}

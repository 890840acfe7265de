/*
 * Shows one stored payment card, either a personal card or a card tied to sites, and lets the user
 * make it the default, remove it, or edit and save its site list. The card guid and the site flag
 * travel through the fragment arguments into OnCreateView, then LoadInitialData builds a shared
 * CreditCardModel from the local repository. DataReload paints that model into the views and is
 * rerun on resume, after a site is deleted and after a default change. Each server action runs on
 * a background thread with a progress dialog, passes the sync service the returned card details,
 * and then refreshes or pops the view.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.CommonLib.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.PaymentType
{
    public class CreditCardDetailFragment : FragmentBase
    {
        /// <summary>
        /// Inflated by LoadViews. The one layout holds both the card details and the site list, and
        /// the site part is hidden for personal cards.
        /// </summary>
        public static int LayoutResource = Resource.Layout.Payment_CreditCard_Detail_Fragment;

        // Widgets
        private CreditCardSiteAdapter _adapter;
        /// <summary>
        /// All widget fields are looked up in LoadViews, so they stay null until OnCreateView has
        /// run.
        /// </summary>
        private AndroidX.CardView.Widget.CardView _detailCard;
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout _itemconstraint;
        private ImageView _typeImage;
        private TextView _nameLabel;
        private TextView _numberLabel;
        private TextView _expiryLabel;
        private TextView _statusLabel;
        private Button _activateButton;
        private Button _removeButton;
        private AndroidX.CardView.Widget.CardView _siteCard;
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout _siteconstraint;
        private AndroidX.RecyclerView.Widget.RecyclerView _recyclerView;
        private TextView _emptyTextView;
        private Button _addButton;
        private Button _saveButton;

        // Injected
        [Inject] private readonly IApiService _apiService;
        /// <summary>
        /// Used by every server action to vet the raw HTTP result before the typed response is
        /// read.
        /// </summary>
        [Inject] private readonly IResultProcessorProvider _resultProcessorProvider;
        [Inject] protected readonly IServiceScopeFactory _factory;
        [Inject] protected readonly ISiteImageProvider _imageProvider;
        /// <summary>
        /// Given the card details from each successful server response, before the model is reread
        /// or the view is popped.
        /// </summary>
        [Inject] protected readonly ICreditCardSyncService _creditCardSyncService;
        [Inject] private readonly ICreditCardHelper _creditCardHelper;

        // Properties
        [InjectNotRequired] protected CreditCardModel _model;
        /// <summary>
        /// True when the guid names a card-site record rather than a personal card. It selects
        /// which repository getter LoadInitialData uses.
        /// </summary>
        private bool _siteCreditCards;
        /// <summary>
        /// Also used in DataReload to leave this card's own record out of the duplicate-site check.
        /// </summary>
        private CardGuid _cardGuid;

        /// <summary>
        /// Keeps the Payment tab marked while this fragment is shown.
        /// </summary>
        public override PageEnum TabSelected => PageEnum.Payment;

        // Constructor
        public CreditCardDetailFragment()
        {
        }

        /// <summary>
        /// Returns this so that creation and setup can be chained. The guid and flag go into
        /// Arguments, so OnCreateView reads them back from the bundle rather than from fields.
        /// </summary>
        public CreditCardDetailFragment Initialise(CardGuid cardGuid, bool siteCreditCards)
        {
            Bundle args = new();
            args.PutBoolean(nameof(_siteCreditCards), siteCreditCards);
            args.PutGuid(nameof(_cardGuid), cardGuid);
            Arguments = args;

            // Drops any model left from an earlier card and clears the field, so View_Initialise
            // runs LoadInitialData for the new guid.
            _diContext.ServiceUnRegister<CreditCardModel>();
            _model = null;

            return this;
        }

        // IFragment
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The arguments must be read before View_Initialise, because LoadInitialData picks its
            // repository query from _siteCreditCards and _cardGuid.
            if (Arguments != null)
            {
                _siteCreditCards = Arguments.GetBoolean(nameof(_siteCreditCards), false);
                _cardGuid = Arguments.GetGuid<CardGuid>(nameof(_cardGuid));
            }

            View rootView = LoadViews(inflater, container);
            View_Initialise();

            // The adapter gets the site-delete handler directly, so removing a site row reaches
            // _siteDeleteButton_Click without the OnStart wiring.
            _adapter = new CreditCardSiteAdapter(_siteDeleteButton_Click, _localisationRepository);
            _recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this.Context));
            _recyclerView.SetItemAnimator(new AndroidX.RecyclerView.Widget.DefaultItemAnimator());
            // Only site cards have a list that can be empty, so only they register the empty-list
            // message.
            if (_model.IsSite)
            {
                _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.CreditCard_No_Site);
            }

            _recyclerView.SetAdapter(_adapter);

            // Personal cards have no sites to edit or save, so the site card and the save button
            // are hidden.
            if (!_model.IsSite)
            {
                _siteCard.Visibility = ViewStates.Gone;
                _saveButton.Visibility = ViewStates.Gone;
            }

            return rootView;
        }

        /// <summary>
        /// DataReload runs here rather than in OnCreateView, so the view is repainted from the
        /// model each time the fragment comes back into view.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            View_InitialiseForDisplay();
        }

        /// <summary>
        /// Click handlers are attached in OnStart and detached in OnStop as a pair, so a stop and
        /// restart never leaves two handlers on one button.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            _activateButton.Click += _activateButton_Click;
            _removeButton.Click += _removeButton_Click;
            _addButton.Click += _addButton_Click;
            _saveButton.Click += _saveButton_Click;
        }

        private void _saveButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            // Opens the site search screen on top of this one. The list is rebuilt by DataReload
            // when this fragment resumes.
            _navigationProvider?.PushView<CreditCardSiteSearchFragment>(true);
        }

        /// <summary>
        /// Takes the site out of the model's guid list and rebuilds the display list from what is
        /// left. The change reaches the server only through Save.
        /// </summary>
        private void _siteDeleteButton_Click(object sender, SiteBasicModel model)
        {
            _model.SiteGuids?.Remove(model.Guid);
            DataReload();
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            ItemRemove();
        }

        private void _activateButton_Click(object sender, EventArgs e)
        {
            ItemDefaultSet();
        }

        public override void OnStop()
        {
            base.OnStop();

            _activateButton.Click -= _activateButton_Click;
            _removeButton.Click -= _removeButton_Click;
            _addButton.Click -= _addButton_Click;
            _saveButton.Click -= _saveButton_Click;
        }

        /// <summary>
        /// Fills the card fields and then takes one of two paths. For site cards it rebuilds the
        /// site rows with duplicate flags. For personal cards it sets the status text, colours and
        /// button visibility from the state flags.
        /// </summary>
        private void DataReload()
        {
            _nameLabel.Text = _model.Name;
            _numberLabel.Text = _model.Number;
            _expiryLabel.Text = _model.Expiry;

            // Visa, MasterCard and Amex get a bundled drawable. Any other type clears the image
            // with a null URI.
            if (_model.Type == CreditCardTypeEnum.Visa)
            {
                _typeImage.SetImageResource(Resource.Drawable.visa);
            }
            else if (_model.Type == CreditCardTypeEnum.MasterCard)
            {
                _typeImage.SetImageResource(Resource.Drawable.mastercard);
            }
            else if (_model.Type == CreditCardTypeEnum.Amex)
            {
                _typeImage.SetImageResource(Resource.Drawable.amex);
            }
            else
            {
                _typeImage.SetImageURI(null);
            }

            if (_model.IsSite)
            {
                // Site cards show no status badge, and the activate button is hidden below, so
                // only removal and site editing are offered.
                _statusLabel.Visibility = ViewStates.Gone;

                using (var scope = _factory.CreateScope())
                {
                    var _repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                    // Sites is rebuilt from scratch on every reload, so rows for deleted guids
                    // disappear.
                    _model.Sites = [];

                    // Gathers the site guids of every other card-site record, leaving this card
                    // out. A site of this card is then flagged when another card already covers
                    // it. For example, if other cards cover A and B and this card has B and C,
                    // only B is flagged, and Save will refuse.
                    HashSet<SiteGuid> siteGuidsDuplicates = [];
                    foreach (CreditCardSiteDO creditCardSite in _repository.CreditCardSites_GetAll().Where(x => x.Guid != _cardGuid))
                    {
                        siteGuidsDuplicates.UnionWith(creditCardSite.SiteGuids);
                    }

                    if (_model.SiteGuids != null)
                    {
                        foreach (SiteGuid siteGuid in _model.SiteGuids)
                        {
                            var site = _repository.Site_Get(siteGuid);
                            // A guid with no stored site is left out of the displayed rows but
                            // stays in SiteGuids.
                            if (site != null)
                            {
                                var model = new SiteBasicModel();
                                model.Guid = site.Guid;
                                model.ImageThumbnailGuid = site.ImageThumbnailGuid;
                                model.DisplayName = site.Name;
                                model.Address = site.Address;
                                model.IsDuplicate = siteGuidsDuplicates.Contains(site.Guid);
                                _model.Sites.Add(model);
                            }
                        }
                    }

                    _adapter.Items_Set(_model.Sites);
                }

                _activateButton.Visibility = ViewStates.Gone;

                // The new items are set first, then the list is redrawn and the empty message is
                // updated to match the new count.
                _recyclerView.ReloadData();

                _adapter.EmptyMessage_Update();
            }
            else
            {
                // The state is treated as flags. The text adds "(Default)" when the Default bit is
                // set, next to the enum's own string.
                if (_model.State.HasFlag(CreditCardStateEnum.Default))
                {
                    _statusLabel.Text = $"{_model.State} (Default)";
                }
                else
                {
                    _statusLabel.Text = $"{_model.State}";
                }

                // These checks are independent ifs run in order, so when several flags are set the
                // last match sets the colours and buttons. For example, Default together with
                // Selected ends with the current colours and the activate button shown. When no
                // flag matches, the button visibility is left as it was.
                if (_model.State.HasFlag(CreditCardStateEnum.Default))
                {
                    _statusLabel.SetBackgroundColor_FromResource(Resource.Color.card_completed_background_color);
                    _statusLabel.SetTextColor_FromResource(Resource.Color.card_completed_header_text_color);
                    _removeButton.Visibility = ViewStates.Visible;
                    _activateButton.Visibility = ViewStates.Gone;
                }

                if (_model.State.HasFlag(CreditCardStateEnum.Expired))
                {
                    _statusLabel.SetBackgroundColor_FromResource(Resource.Color.card_future_background_color);
                    _statusLabel.SetTextColor_FromResource(Resource.Color.card_future_header_text_color);
                    _removeButton.Visibility = ViewStates.Visible;
                    _activateButton.Visibility = ViewStates.Gone;
                }

                if (_model.State.HasFlag(CreditCardStateEnum.Removed))
                {
                    _statusLabel.SetBackgroundColor_FromResource(Resource.Color.card_future_background_color);
                    _statusLabel.SetTextColor_FromResource(Resource.Color.card_future_header_text_color);
                    _removeButton.Visibility = ViewStates.Visible;
                    _activateButton.Visibility = ViewStates.Gone;
                }

                if (_model.State.HasFlag(CreditCardStateEnum.Selected))           
                {
                    _statusLabel.SetBackgroundColor_FromResource(Resource.Color.card_current_background_color);
                    _statusLabel.SetTextColor_FromResource(Resource.Color.card_current_header_text_color);
                    _removeButton.Visibility = ViewStates.Visible;
                    _activateButton.Visibility = ViewStates.Visible;
                }

                if (_model.State.HasFlag(CreditCardStateEnum.Inactive))
                {
                    _statusLabel.SetBackgroundColor_FromResource(Resource.Color.card_future_background_color);
                    _statusLabel.SetTextColor_FromResource(Resource.Color.card_future_header_text_color);
                    _removeButton.Visibility = ViewStates.Visible;
                    _activateButton.Visibility = ViewStates.Gone;
                }
            }
        }

        // Views
        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            // Inflates without attaching to the container, which is what a fragment's OnCreateView
            // returns.
            View rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _detailCard = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.detailCard);
            _itemconstraint = rootView.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.itemconstraint);
            _typeImage = rootView.FindViewById<ImageView>(Resource.Id.typeImage);
            _nameLabel = rootView.FindViewById<TextView>(Resource.Id.nameLabel);
            _numberLabel = rootView.FindViewById<TextView>(Resource.Id.numberLabel);
            _expiryLabel = rootView.FindViewById<TextView>(Resource.Id.expiryLabel);
            _statusLabel = rootView.FindViewById<TextView>(Resource.Id.statusLabel);
            _activateButton = rootView.FindViewById<Button>(Resource.Id.activateButton);
            _removeButton = rootView.FindViewById<Button>(Resource.Id.removeButton);
            _siteCard = rootView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.siteCard);
            _siteconstraint = rootView.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.siteconstraint);
            _recyclerView = rootView.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerView);
            _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.emptyTextView);
            _addButton = rootView.FindViewById<Button>(Resource.Id.addButton);
            _saveButton = rootView.FindViewById<Button>(Resource.Id.saveButton);
        }

        /// <summary>
        /// Builds the model only when none exists, then sets the button titles from the
        /// localisation repository.
        /// </summary>
        private void View_Initialise()
        {
            if (_model == null)
            {
                LoadInitialData();
            }

            // Localisation
            _saveButton.SetTitle(_localisationRepository.CreditCard_Save_Button);
            _activateButton.SetTitle(_localisationRepository.CreditCard_Activate_Button);
            _removeButton.SetTitle(_localisationRepository.CreditCard_Delete_Button);
            _addButton.SetTitle(_localisationRepository.CreditCard_AddSite_Button);
        }

        /// <summary>
        /// Sets the toolbar heading, the subheading with the formatted user id, and the back button
        /// on every resume, then repaints the card.
        /// </summary>
        private void View_InitialiseForDisplay()
        {
            // ToolBar
            _toolBarProvider?.Heading_Set(_localisationRepository.CreditCard_Detail_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            DataReload();
        }

        /// <summary>
        /// The new model is registered in the DI context before it is filled. A scope is opened so
        /// that the repository is resolved and disposed within this call.
        /// </summary>
        private void LoadInitialData()
        {
            _model = new();
            _diContext.RegisterContextualService<CreditCardModel>(_model);

            using (var scope = _factory.CreateScope())
            {
                var _repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                if (_siteCreditCards)
                {
                    // Card-site records supply DisplayName and the site guid list. The expiry is
                    // formatted as a two-digit month, a slash and a four-digit year, using the
                    // current culture because the provider is null.
                    var doModel = _repository.CreditCardSite_Get(_cardGuid);
                    _model.Guid = doModel.Guid;
                    _model.Expiry = doModel.Expiry.ToString("MM/yyyy", null);
                    _model.Number = doModel.MaskedCC;
                    _model.Name = doModel.DisplayName;
                    _model.State = doModel.State;
                    _model.Type = _creditCardHelper.CardType_Get(doModel.MaskedCC);
                    _model.IsSite = true;
                    _model.SiteGuids = doModel.SiteGuids;
                }
                else
                {
                    // Personal cards take their name from OwnerName and never set SiteGuids, so
                    // the site paths are not used for them.
                    var doModel = _repository.CreditCard_Get(_cardGuid);
                    _model.Guid = doModel.Guid;
                    _model.Expiry = doModel.Expiry.ToString("MM/yyyy", null);
                    _model.Number = doModel.MaskedCC;
                    _model.Name = doModel.OwnerName;
                    _model.State = doModel.State;
                    _model.Type = _creditCardHelper.CardType_Get(doModel.MaskedCC);
                    _model.IsSite = false;
                }
            }
        }

        /// <summary>
        /// Methods
        /// </summary>
        private void ItemDefaultSet()
        {
            _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.CreditCard_Detail_Load_PleaseWait, async p =>
            {
                HttpCallMobileResult<CreditCardDefaultResponse> response;
                using (new AppMinExecTime(_settingsRepository.CreditCardList_MinExecTime))
                {
                    response = await _apiService.CreditCardDefaultAsync(_model.Guid);
                }
                // Both checks stop the action early: first the transport-level result, then any
                // error message the server puts in the response.
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response)) return;

                CreditCardDefaultResponse result = response.Response;

                if (!ProcessErrorMessage(result)) return;

                // The sync must come before the repository read below, so the model picks up the
                // new state, such as the Default flag.
                _creditCardSyncService.ProcessCreditCardDetails(result.CreditCardDetails);

                using (var scope = _factory.CreateScope())
                {
                    var _repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    var doModel = _repository.CreditCard_Get(_cardGuid);
                    _model.Guid = doModel.Guid;
                    _model.Expiry = doModel.Expiry.ToString("MM/yyyy", null);
                    _model.Number = doModel.MaskedCC;
                    _model.Name = doModel.OwnerName;
                    _model.State = doModel.State;
                    _model.Type = _creditCardHelper.CardType_Get(doModel.MaskedCC);
                    _model.IsSite = false;
                }

                // DataReload touches widgets, so it is posted to the UI thread from this
                // background task.
                _threadManager.RunOnUiThread(DataReload);
            });
        }

        /// <summary>
        /// First step of a two-step removal, sent with the confirm argument false. If the server
        /// replies with a confirmation message, the user is asked, and only a Yes calls
        /// ItemRemoveConfirm. Otherwise the removal is synced and the view is popped.
        /// </summary>
        private void ItemRemove()
        {
            _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.CreditCard_Detail_Load_PleaseWait, async p =>
            {
                HttpCallMobileResult<CreditCardRemoveResponse> response;
                using (new AppMinExecTime(_settingsRepository.CreditCardList_MinExecTime))
                {
                    response = await _apiService.CreditCardRemoveAsync(_model.Guid, false);
                }
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response)) return;

                CreditCardRemoveResponse result = response.Response;

                if (!ProcessErrorMessage(result)) return;

                // Confirm removal of credit card with sites
                if (!string.IsNullOrEmpty(result.ConfirmationMessage))
                {
                    _threadManager.RunOnUiThread(() =>
                    {
                        // The progress dialog is dismissed before the yes/no alert, so the prompt
                        // is not hidden behind it.
                        p?.Dismiss();

                        var alert = _alertViewFactory.CreateYesNo(
                            _localisationRepository.CreditCard_Remove_Confirm_Heading,
                            result.ConfirmationMessage,
                            () =>
                            {
                                ItemRemoveConfirm();
                            });

                        alert.Show();
                    });
                    // Returning here skips the sync and the pop. Nothing changes locally until the
                    // confirmed call succeeds.
                    return;
                }


                _creditCardSyncService.ProcessCreditCardDetails(result.CreditCardDetails);

                _threadManager.RunOnUiThread(() =>
                {
                    p?.Dismiss();

                    _navigationProvider?.Pop();
                });
            });
        }

        /// <summary>
        /// Sends the removal again with confirm set to true, after the user has accepted the
        /// server's message, then syncs and pops like an unconditional removal.
        /// </summary>
        private void ItemRemoveConfirm()
        {
            _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.CreditCard_Detail_Load_PleaseWait, async p =>
            {
                HttpCallMobileResult<CreditCardRemoveResponse> response;
                using (new AppMinExecTime(_settingsRepository.CreditCardList_MinExecTime))
                {
                    response = await _apiService.CreditCardRemoveAsync(_model.Guid, true);
                }
                if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response)) return;

                CreditCardRemoveResponse result = response.Response;

                if (!ProcessErrorMessage(result)) return;

                _creditCardSyncService.ProcessCreditCardDetails(result.CreditCardDetails);

                _threadManager.RunOnUiThread(() =>
                {
                    p?.Dismiss();

                    _navigationProvider?.Pop();
                });
            });
        }

        /// <summary>
        /// Returns true to let the caller go on when there is no response or no error text.
        /// Otherwise it shows the error in an OK alert and returns false, so the caller stops.
        /// </summary>
        protected bool ProcessErrorMessage(IHasErrorMessage response)
        {
            if (response == null) return true;
            if (string.IsNullOrEmpty(response.ErrorMessage)) return true;

            var alert = _alertViewFactory.CreateOk(_localisationRepository.Error_Title, response.ErrorMessage);
            alert.Show();

            return false;
        }

        /// <summary>
        /// Checks the site list on the device before any server call. An empty list and a list with
        /// a site owned by another card each raise an error alert, and only a clean list is sent.
        /// </summary>
        private void Save()
        {
            if (_model.Sites.Count == 0)
            {
                var alert = _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.CreditCard_NoSites);
                alert.Show();
            }
            else if (_model.Sites.Any(x => x.IsDuplicate))
            {
                var alert = _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.CreditCard_DuplicateSites);
                alert.Show();
            }
            else
            {
                _threadManager.RunOnBackgroundThreadWithProgress(_localisationRepository.CreditCard_Detail_Load_PleaseWait, async p =>
                {
                    var request = new SiteCreditCardUpdateRequest();
                    request.Guid = _model.Guid;
                    // The request carries SiteGuids rather than the displayed Sites, so it holds
                    // exactly the guids left after any deletions.
                    request.SiteGuids.AddRange(_model.SiteGuids);

                    HttpCallMobileResult<SiteCreditCardUpdateResponse> response;
                    using (new AppMinExecTime(_settingsRepository.CreditCardList_MinExecTime))
                    {
                        response = await _apiService.SiteCreditCardUpdateAsync(request);
                    }
                    if (!_resultProcessorProvider.ProcessApiServiceResponseResult(response)) return;


                    if (!ProcessErrorMessage(response.Response)) return;
                                       

                    // The updated card details are synced before popping, so the previous screen
                    // can show the new site assignment.
                    _creditCardSyncService.ProcessCreditCardDetails(response.Response.CreditCardDetails);          

                    _threadManager.RunOnUiThread(() =>
                    {
                        p?.Dismiss();

                        _navigationProvider?.Pop();
                    });
                });
            }
        }
    }
}

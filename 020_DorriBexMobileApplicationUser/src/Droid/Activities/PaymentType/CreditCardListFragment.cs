/*
 * Shows a pull-to-refresh list of saved credit cards: either the user's own cards or cards linked
 * to sites. A flag passed through the fragment arguments chooses which. The flag is read when the
 * view is created and decides which repository query fills the list, the add button title and the
 * heading. Every resume rebuilds the list from the local database. A pull or a card-change topic
 * first runs the card sync on a background thread and then rebuilds the list. Tapping a card or
 * the add button pushes the detail or add screen, passing the same flag on.
 */
using Android.Views;
using System.Text;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Payment;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Timers;

namespace DorriBex.Mobile.Application.User.Droid.Activities.PaymentType
{
    /// <summary>
    /// The fragment is its own swipe listener, registered in OnCreateView, so a pull calls
    /// OnRefresh below.
    /// </summary>
    public class CreditCardListFragment : FragmentBase, SwipeRefreshLayout.IOnRefreshListener
    {
        public static int LayoutResource = Resource.Layout.credit_card_list_screen;
        #region Controls
        /// <summary>
        /// Built in the constructor, not in OnCreateView, so one adapter with its click callback
        /// serves every view this fragment creates; OnCreateView attaches it to each new
        /// RecyclerView.
        /// </summary>
        private readonly CreditCardAdapter _adapter;
        /// <summary>
        /// These view fields are null-forgiven because LoadViews assigns them during OnCreateView;
        /// touching them before that throws a NullReferenceException.
        /// </summary>
        private SwipeRefreshLayout _swipeRefresh = null!;
        private ConstraintLayout _constraintLayout = null!;
        private RecyclerView _mainTable = null!;
        private TextView _emptyTextView = null!;
        private Button _addButton = null!;
        #endregion

        [Inject]
        private readonly IServiceScopeFactory _factory = null!;
        [Inject]
        private readonly ICreditCardHelper _creditCardHelper = null!;

        /// <summary>
        /// True for site cards, false for the user's own cards; it is only set from the arguments
        /// in OnCreateView and stays false until then.
        /// </summary>
        private bool _siteCreditCards;

        [Inject]
        protected readonly ICreditCardSyncService _creditCardSyncService = null!;

        public override PageEnum TabSelected => PageEnum.Payment;

        #region Constructor
        public CreditCardListFragment()
        {
            _adapter = new CreditCardAdapter(Item_Click);
        }

        /// <summary>
        /// Call on a new instance before it is shown. The flag is put into Arguments rather than
        /// the field so that OnCreateView reads it back, and Android keeps fragment arguments when
        /// it recreates a fragment. Returns this so it can sit inside PushView's initialiser
        /// lambda.
        /// </summary>
        public CreditCardListFragment Initialise(bool siteCreditCards)
        {
            var args = new Bundle();
            args.PutBoolean("_siteCreditCards", siteCreditCards);
            Arguments = args;
            return this;
        }

        #endregion

        #region Page life cycle
        public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            // With no arguments the flag keeps its default of false, so the screen lists the
            // user's own cards.
            if (Arguments != null)
            {
                _siteCreditCards = Arguments.GetBoolean("_siteCreditCards");
            }

            //this is the visual representation
            View view = LoadViews(inflater, container);

            _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
            _mainTable.SetItemAnimator(new DefaultItemAnimator());
            // The adapter receives the empty-state view and its text here; DataReload calls
            // EmptyMessage_Update after each reload to show or hide it.
            _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.CreditCardList_No_CreditCards);
            _mainTable.SetAdapter(_adapter);
            _swipeRefresh.SetOnRefreshListener(this);

            // The add button title depends on the flag, so this must run after the flag is read
            // above.
            View_Initialise();

            return view;
        }

        /// <summary>
        /// The list is rebuilt on each resume, so returning from a pushed detail or add screen
        /// shows what the local database now holds.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override void OnStart()
        {
            base.OnStart();
            // Attached in OnStart and removed in OnStop, so the handler is registered once for
            // each started period.
            _addButton.Click += _addButton_Click;
        }

        public override void OnStop()
        {
            base.OnStop();
            _addButton.Click -= _addButton_Click;
        }

        #endregion

        #region Events

        private void Item_Click(object sender, CreditCardModel item)
        {
            // The detail screen receives the card's Guid and the same site flag this list was
            // opened with.
            _navigationProvider?.PushView<CreditCardDetailFragment>(true, f => f.Initialise(item.Guid, _siteCreditCards));
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            _navigationProvider?.PushView<CreditCardAddFragment>(true, f => f.Initialise(_siteCreditCards));
        }
        #endregion

        #region View
        /// <summary>
        /// Inflates without attaching to the container, because the fragment system attaches the
        /// returned view, then binds the fields.
        /// </summary>
        private View LoadViews(LayoutInflater inflater, ViewGroup? container)
        {
            View view = inflater.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }

        private void LoadViews(View rootView)
        {
            _swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.credit_card_list_screen_swipe_container)!;
            _constraintLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.credit_card_list_screen_constraint_layout)!;
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.credit_card_list_screen_recyclerView)!;
            _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.credit_card_list_screen_empty_message)!;
            _addButton = rootView.FindViewById<Button>(Resource.Id.credit_card_list_screen_add_button)!;
        }

        #endregion 

        #region Initialisation And Shutdown

        private void View_Initialise()
        {
            if (_siteCreditCards)
            {
                _addButton.SetTitle(_localisationRepository.CreditCard_SiteCardsList_AddButton);
            }
            else
            {
                _addButton.SetTitle(_localisationRepository.CreditCard_List_AddButton);
            }
        }

        /// <summary>
        /// DataReload runs here on the UI thread that called OnResume. OnRefresh runs it on a
        /// background thread instead, which is why DataReload posts its view updates through
        /// RunOnUiThread.
        /// </summary>
        private void View_InitialiseForDisplay()
        {
            //Detail
            DataReload();
            //Toolbar
            if (_siteCreditCards)
            {
                _toolBarProvider?.Heading_Set(_localisationRepository.CreditCard_SiteCardsList_Heading);
            }
            else
            {
                _toolBarProvider?.Heading_Set(_localisationRepository.CreditCard_List_Heading);
            }
            // The sub-heading puts the formatted user id into the localised sub-heading pattern.
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        #endregion

        #region SwipeRefreshLayout.IOnRefreshListener

        /// <summary>
        /// The reload only starts after the sync task completes, so it reads the synced data. If
        /// SyncAsync throws, DataReload does not run.
        /// </summary>
        public void OnRefresh()
        {
            _threadManager.RunOnBackgroundThread(async () =>
            {
                await _creditCardSyncService.SyncAsync();
                DataReload();
            });
        }

        #endregion

        #region Communication From Services

        /// <summary>
        /// Handles a CreditCardsChangedTopic by moving to the UI thread and starting the same
        /// sync-then-reload as a pull.
        /// </summary>
        [TopicSubscriptionAttribute]
        private void OnCreditCardsChangedTopic(CreditCardsChangedTopic a)
        {
            _threadManager.RunOnUiThread(() =>
            {
                OnRefresh();
            });
        }

        #endregion

        #region Data Set

        /// <summary>
        /// Serialises the list building, because DataReload can run from OnResume on the UI thread
        /// and from OnRefresh on a background thread at once.
        /// </summary>
        private readonly object _dataLock = new();

        private void DataReload()
        {
            // Each reload gets a repository from a fresh DI scope, and the scope disposes its
            // scoped services when the using block ends.
            using (var serviceScope = _factory.CreateScope())
            {
                var repository = serviceScope.ServiceProvider.GetRequiredService<IDBRepository>();

                lock (_dataLock)
                {
                    // A new list is built on each reload and handed to the adapter, so a later
                    // reload never alters a list the adapter already holds.
                    var _values = new List<CreditCardModel>();

                    if (_siteCreditCards)
                    {
                        // OrderBy gives Removed cards key 0 and all others key 1, so removed cards
                        // come first. OrderBy is stable, so each group keeps repository order:
                        // cards A (not removed), R (removed), B come out as R, A, B.
                        foreach (var value in repository.CreditCardSites_GetAll().OrderBy(x => x.State == global::DorriBex.Common.Mobile.Application.UserLib.Enumerations.CreditCardStateEnum.Removed ? 0 : 1))
                        {
                            var model = new CreditCardModel();
                            model.Guid = value.Guid;
                            // Month as two digits, then four-digit year. With a null provider the
                            // current culture applies, and '/' in a custom date format is that
                            // culture's date separator, so it need not be a slash.
                            model.Expiry = value.Expiry.ToString("MM/yyyy", null);
                            model.Number = value.MaskedCC;
                            model.Name = value.DisplayName;
                            model.State = value.State;
                            // The card type is derived by the helper from the masked number alone.
                            model.Type = _creditCardHelper.CardType_Get(value.MaskedCC);
                            model.IsSite = true;

                            _values.Add(model);

                            var siteNamesList = new List<string>();

                            // Guids whose site is not in the local database are skipped, so the
                            // names list can be shorter than SiteGuids, or empty.
                            foreach (var siteGuid in value.SiteGuids)
                            {
                                var site = repository.Site_Get(siteGuid);
                                if (site != null)
                                {
                                    siteNamesList.Add(site.Name);
                                }
                            }

                            // Joins the names in default string order with ", " between them:
                            // sites Zeta and Alpha give "Alpha, Zeta", and no found sites give an
                            // empty string.
                            var siteNames = new StringBuilder();
                            foreach (var item in siteNamesList.OrderBy(x => x))
                            {
                                if (siteNames.Length > 0)
                                {
                                    siteNames.Append(", ");
                                }
                                siteNames.Append(item);
                            }

                            model.SitesNames = siteNames.ToString();
                        }
                    }
                    else
                    {
                        foreach (var value in repository.CreditCards_GetAll().OrderBy(x => x.State == global::DorriBex.Common.Mobile.Application.UserLib.Enumerations.CreditCardStateEnum.Removed ? 0 : 1))
                        {
                            var model = new CreditCardModel();
                            model.Guid = value.Guid;
                            // The user's own cards have no sites, so SitesNames is set to an empty
                            // string.
                            model.SitesNames = "";
                            model.Expiry = value.Expiry.ToString("MM/yyyy", null);
                            model.Number = value.MaskedCC;
                            model.Name = value.OwnerName;
                            model.State = value.State;
                            model.Type = _creditCardHelper.CardType_Get(value.MaskedCC);
                            model.IsSite = false;

                            _values.Add(model);
                        }
                    }
                    // Posted from inside the lock, but the lambda runs later on the UI thread,
                    // each time with this reload's own list.
                    _threadManager.RunOnUiThread(() => _adapter.Items_Set(_values));
                }
            }

            // Queued after the Items_Set post. It redraws the table, refreshes the empty message
            // and ends the pull-to-refresh indicator, also for reloads started from OnResume.
            _threadManager.RunOnUiThread(() =>
            {
                //Update display
                _mainTable.ReloadData();
                //Empty watcher
                _adapter.EmptyMessage_Update();
                //Refresh watcher
                _swipeRefresh.EndRefreshing();
            });
        }



        #endregion
    }
}

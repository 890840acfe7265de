/*
 * Shows the locally stored alerts as a newest-first list with pull-to-refresh, and opens whatever
 * an alert points to when it is tapped. OnCreateView inflates the layout and wires the
 * RecyclerView to an adapter that is built once in the constructor. Each OnResume sets the
 * toolbar, shows the stored alerts at once, then OnRefresh syncs on a background thread and
 * reloads. Every database read or write resolves an IDBRepository from a new DI scope, and adapter
 * updates are posted to the UI thread. Tapping an alert marks it read, publishes
 * AlertsChangedTopic (which this fragment also subscribes to, so the list refreshes), notifies the
 * API and navigates by the alert's object type.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.Graphics;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Alert;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Extensions;
using NodaTime;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Activities.Session;
using DorriBex.Mobile.Application.User.Droid.Activities.Form;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.CommonLib.Attributes;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Alert
{
    public class AlertListFragment : FragmentBase, SwipeRefreshLayout.IOnRefreshListener
    {
        public static Int32 LayoutResource = Resource.Layout.fragment_alert_list;

        private SwipeRefreshLayout _swipeRefresh;
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout _constraintLayout;
        private RecyclerView _mainTable;
        private TextView _emptyTextView;

        /// <summary>
        /// Created once per fragment instance and kept across view recreation; OnCreateView
        /// attaches it to each newly inflated RecyclerView.
        /// </summary>
        private readonly AlertAdapter _adapter;

        [Inject]
        protected readonly IAlertSyncService _alertSyncService;

        [Inject]
        protected readonly IApiService _apiService;

        /// <summary>
        /// Used to open a short-lived scope for every repository access, so no IDBRepository
        /// outlives one reload or one mark-as-read.
        /// </summary>
        [Inject]
        private readonly IServiceScopeFactory _factory;

        [Inject]
        private readonly ITopicPublisher _topicPublisher;

        [Inject]
        protected readonly IClock _clock;

        public override PageEnum TabSelected
        {
            get { return PageEnum.Default; }
        }

        #region Constructor

        public AlertListFragment()
        {
            // The adapter gets today's local date from the clock and Item_Click as its tap
            // callback.
            _adapter = new AlertAdapter(_clock.LocalDateTime().Date, _localisationRepository, Item_Click);
        }

        #endregion

        #region View Functions

        public override void OnResume()
        {
            base.OnResume();

            View_InitialiseForDisplay();
        }

        #endregion

        #region Event Functions

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = LoadViews(inflater, container);

            _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
            _mainTable.SetItemAnimator(new DefaultItemAnimator());
            // The adapter shows or hides _emptyTextView with this text; DataReload calls
            // EmptyMessage_Update after each reload to apply it.
            _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.Alert_No_Alerts);
            _mainTable.SetAdapter(_adapter);

            // This fragment implements IOnRefreshListener, so the pull gesture calls OnRefresh.
            _swipeRefresh.SetOnRefreshListener(this);

            return rootView;
        }

        private void Item_Click(Object sender, AlertModel item)
        {
            Item_Clicked(item);
        }

        #endregion

        #region View Protocol Functions

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var view = inflater.Inflate(LayoutResource, container, false);

            LoadViews(view);

            return view;
        }

        private void LoadViews(View rootView)
        {
            _swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);

            _constraintLayout = rootView.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.constraint_layout);

            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.rvList);
            _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.tv_empty);
        }

        /// <summary>
        /// Local data is loaded first so the list is filled before the network sync finishes;
        /// OnRefresh then syncs and reloads again.
        /// </summary>
        private void View_InitialiseForDisplay()
        {
            DataReload();

            _toolBarProvider?.Heading_Set(_localisationRepository.Alert_List_Heading);

            _toolBarProvider?.HeadingSub_Set(String.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));

            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Menu);

            OnRefresh();
        }

        #endregion

        /// <summary>
        /// Refreshes when the app comes back to the foreground, so alerts that arrived while it was
        /// in the background are synced.
        /// </summary>
        [TopicSubscription]
        private void OnAppEnteredForeground(AppEnteredForegroundTopic a)
        {
            OnRefresh();
        }

        #region Refresh Data

        public void OnRefresh()
        {
            // The sync runs off the UI thread; DataReload runs only after SyncAsync completes, so
            // it reads the synced rows.
            _threadManager.RunOnBackgroundThread(async () =>
            {
                await _alertSyncService.SyncAsync();

                DataReload();
            });
        }

        /// <summary>
        /// Can run on the UI thread (from View_InitialiseForDisplay) or the background thread
        /// (after a sync); all view work is therefore posted through RunOnUiThread.
        /// </summary>
        private void DataReload()
        {
            using (var scope = _factory.CreateScope())
            {
                var repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                var alerts = new List<AlertModel>();

                // Newest first: alerts at 09:00 and 11:00 UTC are listed 11:00, then 09:00. Rows
                // that FromAlertDO turns into null are left out.
                foreach (var alert in repository.Alerts_Get().OrderByDescending(x => x.DateTimeUTC))
                {
                    var item = AlertModel.FromAlertDO(alert);
                    if (item != null)
                    {
                        alerts.Add(item);
                    }
                }

                _threadManager.RunOnUiThread(() => _adapter.Items_Set(alerts));
            }

            // Posted after Items_Set, so the table reload and the empty-message check see the new
            // items; EndRefreshing stops the pull-to-refresh spinner.
            _threadManager.RunOnUiThread(() =>
            {
                _mainTable.ReloadData();

                _adapter.EmptyMessage_Update();
                _swipeRefresh.EndRefreshing();
            });
        }

        #endregion

        /// <summary>
        /// Also fires after MarkAsRead publishes, so tapping an unread alert triggers a sync and
        /// reload.
        /// </summary>
        [TopicSubscription]
        private void OnAlertChangedTopic(AlertsChangedTopic a)
        {
            _threadManager.RunOnUiThread(() =>
            {
                OnRefresh();
            });
        }

        #region Mark As Read

        /// <summary>
        /// An alert missing from the database returns early with no API call. An alert that is
        /// already read is neither saved nor published, but the API call is still made.
        /// </summary>
        private void MarkAsRead(AlertGuid alertGuid)
        {
            using (var scope = _factory.CreateScope())
            {
                var repository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                AlertDO alert = repository.Alert_Get(alertGuid);

                if (alert == null)
                    return;

                if (!alert.Read)
                {
                    alert.Read = true;
                    repository.Save(alert);
                    
                    _topicPublisher.Publish(new AlertsChangedTopic());
                }
            }
            _apiService.AlertReadAsync(alertGuid);

        }

        #endregion

        /// <summary>
        /// Session and Task alerts open a detail fragment only when ObjectGuid has a value; Payment
        /// needs no guid. Alerts with no object type or another type are only marked read.
        /// </summary>
        private void Item_Clicked(AlertModel item)
        {
            MarkAsRead(item.Guid);

            if (item.ObjectType.HasValue)
            {
                if (item.ObjectType == AlertObjectTypeEnum.Session)
                {
                    if (item.ObjectGuid.HasValue)
                    {
                        _navigationProvider?.PushView<SessionDetailFragment>(true, f =>
                        {
                            f.Initialise(new SessionGuid(item.ObjectGuid.Value));
                        });
                    }
                }
                else if (item.ObjectType == AlertObjectTypeEnum.Payment)
                {
                    _navigationProvider?.Navigate_Payment();
                }
                else if (item.ObjectType == AlertObjectTypeEnum.Task)
                {
                    if (item.ObjectGuid.HasValue)
                    {
                        _navigationProvider?.PushView<FormDetailFragment>(true, f =>
                        {
                            f.Initialise(FormTypeEnum.EditJob, new FormGuid(item.ObjectGuid.Value));
                        });
                    }

                }
            }


        }
    }
}

/*
 * Shows the user's session history as a pull-to-refresh list. OnCreateView inflates the views and
 * wires up the adapter, and each OnResume sets the toolbar and reloads from the local database. A
 * pull gesture or a SessionsChangedTopic runs OnRefresh, which syncs sessions in the background
 * and then reloads. DataReload reads up to 300 sessions through a fresh DI scope, orders them,
 * turns them into SessionModel items and hands the list to the adapter on the UI thread. Tapping
 * an item opens SessionDetailFragment for that session's guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session
{
    public class SessionHistoryFragment : FragmentBase, SwipeRefreshLayout.IOnRefreshListener
    {
        public static readonly int LayoutResource = Resource.Layout.app_session_history_fragment;

        SwipeRefreshLayout _swipeRefresh;
        ConstraintLayout _constraintLayout;
        RecyclerView _mainTable;
        TextView _emptyTextView;

        [Inject] protected readonly IServiceScopeFactory _factory;
        [Inject] protected readonly IClock _clock;
        [Inject] protected readonly ISessionSyncService _sessionSyncService;

        SessionListAdapter _adapter;

        public override PageEnum TabSelected => PageEnum.Default;

        #region Create

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = LoadViews(inflater, container);

            _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
            _mainTable.SetItemAnimator(new DefaultItemAnimator());

            _adapter = new SessionListAdapter(OnItemClick, _localisationRepository, _clock, _threadManager);
            // The adapter shows or hides the empty label with the no-sessions text.
            // EmptyMessage_Update in DataReload refreshes that label after each new list.
            _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.Sessions_History_No_Sessions);

            _mainTable.SetAdapter(_adapter);
            // The fragment itself is the refresh listener, so a pull gesture calls OnRefresh.
            _swipeRefresh.SetOnRefreshListener(this);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // This runs on every resume, not only the first, so the list is rebuilt whenever the
            // user comes back to this screen.
            View_InitialiseForDisplay();
        }

        #endregion

        #region Event Handlers

        void OnItemClick(object sender, SessionModel item)
        {
            // The configure callback passes the tapped session's guid into the new detail fragment
            // before it is shown.
            _navigationProvider?.PushView<SessionDetailFragment>(true, f =>
            {
                f.Initialise(item.Guid);
            });
        }
        #endregion
        #region Private methods

        Android.Views.View LoadViews(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container)
        {
            var view = inflater?.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }
        void LoadViews(Android.Views.View rootView)
        {
            _swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.appSessionHistoryFragment_swipeRefresh);
            _constraintLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.appSessionHistoryFragment_constraintLayout);
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.appSessionHistoryFragment_mainTable);
            _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.appSessionHistoryFragment_emptyLabel);
        }

        void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_localisationRepository.Session_History_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
            DataReload();
        }

        [TopicSubscription]
        void OnSessionsChanged(SessionsChangedTopic a)
        {
            // The refresh is posted to the UI thread first, and OnRefresh then moves the sync and
            // the reload to a background thread.
            _threadManager.RunOnUiThread(() =>
            {
                OnRefresh();
            });
        }

        public void OnRefresh()
        {
            _threadManager.RunOnBackgroundThread(
                async () =>
                {
                    // The reload is awaited after the sync, so the database is read only once the
                    // sync has completed.
                    await _sessionSyncService.SyncAsync();

                    DataReload();
                }
            );
        }

        void DataReload()
        {
            // A new scope for each reload gives a repository resolved for this call only, and it
            // is disposed once the list is built.
            using (var scope = _factory.CreateScope())
            {
                var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();

                var sessions = dbRepository.SessionSearch_GetNewest(300);

                //Load to adapter
                var list = new List<SessionModel>();
                var sitesDict = new Dictionary<SiteGuid, SiteDO>();
                // Open sessions come first, then closed ones, and each group is newest first by
                // SortDateTimeLocal. For example, open A at 10:00, closed B at 12:00 and open C at
                // 09:00 give A, C, B. The same sitesDict is passed to every Create call in this
                // loop.
                foreach (var item in sessions.OrderBy(x => x.IsOpen ? 0 : 1).ThenByDescending(x => x.SortDateTimeLocal))
                {
                    var model = SessionModel.Create(item, sitesDict, _localisationRepository, dbRepository);
                    // Sessions that SessionModel.Create returns null for are left out of the list.
                    if (model == null)
                    {
                        continue;
                    }

                    list.Add(model);
                }
                // Adapter and view updates are posted to the UI thread because DataReload also
                // runs on the background thread from OnRefresh.
                _threadManager.RunOnUiThread(() => _adapter.Items_Set(list));
                _threadManager.RunOnUiThread(() =>
                {
                    _mainTable.ReloadData();
                    _adapter.EmptyMessage_Update();
                    _swipeRefresh.EndRefreshing();
                });
            }
        }
        #endregion
    }
}

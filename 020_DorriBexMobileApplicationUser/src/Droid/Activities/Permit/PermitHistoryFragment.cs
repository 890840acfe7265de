/*
 * Shows a pull-to-refresh list of permits, either current or historical, chosen by a boolean that
 * is set through Initialise before display and kept as a fragment argument. OnCreateView restores
 * that flag, binds the views and attaches the shared adapter. Each OnResume sets the toolbar
 * headings and reloads rows from a database repository resolved in a fresh service scope, sorted
 * so the latest start comes first. A swipe, or a PermitsChangedTopic message, runs a permit sync
 * on a background thread and then reloads in the same way. Tapping a row pushes the form detail
 * page for that permit.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Droid.Activities.Form;
using DorriBex.Mobile.Application.User.Droid.Activities.Site;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.SQLiteLib;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Permit
{
    public class PermitHistoryFragment : FragmentBase, SwipeRefreshLayout.IOnRefreshListener
    {
        public override PageEnum TabSelected => PageEnum.Permit;
        public static int LayoutResource = Resource.Layout.IA07_Permit_History;

        #region Views

        private SwipeRefreshLayout _swipeRefresh;
        private ConstraintLayout _constraintLayout;
        private RecyclerView _mainTable;
        private TextView _emptyTextView;
        #endregion

        [Inject] protected readonly IPermitSyncService _permitSyncService;
        [Inject] protected readonly IServiceScopeFactory _factory;
        [Inject] protected readonly IClock _clock;

        /// <summary>
        /// Created once in the constructor and kept when the view is recreated. It receives the
        /// click callback, the local date at construction and the localisation repository, and
        /// later gets its rows through Items_Set.
        /// </summary>
        private readonly PermitHistoryAdapter _adapter;

        /// <summary>
        /// True selects the current-permit query and heading, false the historical ones. The
        /// Argument attribute pairs it with ArgumentsBundle and ArgumentsLoad, which write it into
        /// the fragment arguments and read it back.
        /// </summary>
        [Argument] private bool _current;

        public PermitHistoryFragment()
        {
            _adapter = new PermitHistoryAdapter((_, p) =>
                {
                    OnItemClicked(p);
                },
                _clock.LocalDateTime().Date,
                _localisationRepository);
        }

        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // Restores _current from the arguments before anything reads it, so a fragment rebuilt
            // by the system keeps its mode.
            ArgumentsLoad();

            var view = LoadViews(inflater, container);

            _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
            _mainTable.SetItemAnimator(new DefaultItemAnimator());

            // The adapter receives the empty-state label and its text; EmptyMessage_Update after
            // each reload decides whether the label shows.
            _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.Permit_History_No_Permits);

            _mainTable.SetAdapter(_adapter);

            _swipeRefresh.SetOnRefreshListener(this);

            return view;
        }

        #region Load Layout

        View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var view = inflater.Inflate(LayoutResource, container, false);

            LoadViews(view);

            return view;
        }

        private void LoadViews(View rootView)
        {
            _swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.IA07PermitHistory_SwipeLayout);
            _constraintLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.IA07PermitHistory_Constraint);
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.IA07PermitHistory_RecyclerView);
            _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.IA07PermitHistory_EmptyText);
        }

        #endregion

        /// <summary>
        /// Called through the navigation onInitialise callback before the view is built.
        /// ArgumentsBundle stores the flag so that ArgumentsLoad in OnCreateView can read it back.
        /// Always returns true.
        /// </summary>
        public bool Initialise(bool current)
        {
            _current = current;

            ArgumentsBundle();
            return true;
        }

        /// <summary>
        /// Runs on every resume, so coming back to this page reapplies the headings and fetches the
        /// data again.
        /// </summary>
        private void View_InitialiseForDisplay()
        {
            if(_current)
            {
                _toolBarProvider?.Heading_Set(_localisationRepository.Permit_Current_Heading);
            }
            else
            {
                _toolBarProvider?.Heading_Set(_localisationRepository.Permit_History_Heading);
            }

            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            DataReload();
        }

        #region SwipeRefresh

        public void OnRefresh()
        {
            // The sync is awaited off the UI thread. DataReload then queries the database and
            // posts the view updates, including the end of the refresh spinner, to the UI thread.
            _threadManager.RunOnBackgroundThread(async () =>
            {
                await _permitSyncService.SyncAsync();

                DataReload();
            });
        }

        #endregion

        #region Data

        private void DataReload()
        {
            // A new scope for each reload gives an IDBRepository instance that is disposed when
            // the block ends.
            using (var scope = _factory.CreateScope())
            {
                var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                List<PermitDO> permitDO;
                
                // Today's local date is the cut-off passed to both queries. Either result is
                // ordered by StartDateLocal descending, so the permit that starts latest comes
                // first.
                var date = _clock.LocalDateTime().Date;
                if (_current == true)
                {
                    permitDO = dbRepository.Permits_GetCurrent(date).OrderByDescending(x => x.StartDateLocal).ToList();
                }
                else
                {
                    permitDO = dbRepository.Permits_GetHistorical(date).OrderByDescending(x => x.StartDateLocal).ToList();
                }
                
                _threadManager.RunOnUiThread(() => _adapter.Items_Set(permitDO));
            }

            // Queued after the Items_Set post. It redraws the table, updates the empty label and
            // stops the swipe spinner; the reload that runs on resume also goes through this step.
            _threadManager.RunOnUiThread(() =>
            {
                _mainTable.ReloadData();
                _adapter.EmptyMessage_Update();
                _swipeRefresh.EndRefreshing();
            });
        }

        #endregion

        #region Topics

        /// <summary>
        /// Any PermitsChangedTopic message starts the same sync-and-reload path as a manual swipe;
        /// the message content is ignored.
        /// </summary>
        [TopicSubscription]
        private void OnPermitsChanged(PermitsChangedTopic _)
        {
            OnRefresh();
        }

        #endregion

        #region Events

        private void OnItemClicked(PermitDO e)
        {
            // Opens the permit as a form of type Permit, casting the permit's Guid to a FormGuid.
            _navigationProvider?.PushView<FormDetailFragment>(onInitialise: f =>
            {
                f.Initialise(FormTypeEnum.Permit, (FormGuid)e.Guid);
            });
        }

        #endregion
    }
}

/*
 * Lists bookings in a swipe-to-refresh RecyclerView, either current or historical depending on the
 * _current flag. Initialise sets the flag and bundles it into Arguments, OnCreateView reads it
 * back and wires up the views, and each OnResume sets the toolbar and reloads the list. A pull to
 * refresh or a BookingsChangedTopic message syncs bookings on a background thread and then calls
 * DataReload, which reads from a scoped database repository and hands the sorted list to the
 * adapter on the UI thread. Tapping a row opens that booking's form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Activities.Form;
using DorriBex.Mobile.Application.User.Droid.Activities.Site;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;
using ArgumentAttribute = DorriBex.Mobile.CommonLib.Droid.Attributes.ArgumentAttribute;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Booking
{
    public class BookingHistoryFragment : FragmentBase, SwipeRefreshLayout.IOnRefreshListener
    {
        private SwipeRefreshLayout _swipeRefresh;
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout _constraintLayout;
        private RecyclerView _mainTable;
        private TextView _emptyTextView;
        [Inject]
        protected readonly IBookingSyncService _bookingSyncService;
        [Inject]
        protected readonly IServiceScopeFactory _factory;
        [Inject]
        protected readonly IClock _clock;
        private readonly BookingHistoryAdapter _adapter;
        /// <summary>
        /// ArgumentsLoad restores this flag. The field is private but declared on this class, so
        /// FragmentBase's reflection finds it.
        /// </summary>
        [Argument]
        private bool _current;
        public static int LayoutResource = Resource.Layout.fragment_booking_history;
        public override PageEnum TabSelected => PageEnum.Booking;
        public BookingHistoryFragment()
        {
            // The base constructor runs before this body. The date passed to the adapter is read
            // once here and is not refreshed later.
            _adapter = new BookingHistoryAdapter(
                (object _, BookingDO p) => OnItemClicked(p),
                _clock.LocalDateTime().Date,
                _localisationRepository);
        }

        public override void OnResume()
        {
            base.OnResume();
            this.View_InitialiseForDisplay();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Restores _current before any view or toolbar decision depends on it.
            this.ArgumentsLoad();
            var rootView = this.LoadViews(inflater, container);
            _mainTable.SetLayoutManager(new LinearLayoutManager(Context));
            _mainTable.SetItemAnimator(new DefaultItemAnimator());
            // The adapter is given the empty-state text view and its message so it can show them
            // when there are no bookings.
            _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.Booking_History_No_Bookings);
            _mainTable.SetAdapter(_adapter);
            // This fragment is its own refresh listener, so a pull gesture calls OnRefresh.
            _swipeRefresh.SetOnRefreshListener(this);
            return rootView;
        }

        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var rootView = inflater.Inflate(LayoutResource, container, false);

            LoadViews(rootView);

            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            _constraintLayout = rootView.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.constraintLayout);
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.mainTable);
            _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.emptyTextView);
        }

        public bool Initialise(bool current)
        {
            // Call this before the fragment is shown. ArgumentsBundle stores _current in
            // Arguments, so ArgumentsLoad in OnCreateView sees the same value, including after
            // recreation. The method always returns true.
            _current = current;

            this.ArgumentsBundle();

            return true;
        }

        private void View_InitialiseForDisplay()
        {
            // The flag picks the heading. The subheading then places the formatted user id into
            // the Main_SubHeading format string.
            if (_current)
            {
                _toolBarProvider?.Heading_Set(_localisationRepository.Booking_Current_Heading);
            }
            else
            {
                _toolBarProvider?.Heading_Set(_localisationRepository.Booking_History_Heading);
            }

            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            // Reloading on every resume refreshes the list when the user returns from a page
            // pushed on top.
            this.DataReload();
        }

        public void OnRefresh()
        {
            // The sync runs off the UI thread; DataReload posts its own UI updates back
            // afterwards.
            _threadManager.RunOnBackgroundThread(async () =>
            {
                await _bookingSyncService.SyncAsync();

                this.DataReload();
            });
        }

        private void DataReload()
        {
            // The scope keeps the repository short-lived, and the query results are materialised
            // with ToList before the scope is disposed.
            using (var scope = _factory.CreateScope())
            {
                var db = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                var now = _clock.LocalDateTime();
                List<BookingDO> items;

                if (_current)
                {
                    // Newest start comes first, and ties go to the later end. For example, two
                    // bookings starting at 09:00 and ending at 10:00 and 11:00 list the 11:00 one
                    // first.
                    items = db.Bookings_GetCurrent(now)
                        .OrderByDescending(x => x.StartTimeLocal)
                        .ThenByDescending(x => x.EndTimeLocal)
                        .ToList();
                }
                else
                {
                    items = db.Bookings_GetHistorical(now)
                        .OrderByDescending(x => x.StartTimeLocal)
                        .ThenByDescending(x => x.EndTimeLocal)
                        .ToList();
                }

                // The UI callback captures items, so the posted update uses the list built inside
                // the scope.
                _threadManager.RunOnUiThread(() => _adapter.Items_Set(items));
            }

            // Queued after Items_Set. It refreshes the table and the empty message and stops the
            // refresh spinner even when nothing changed.
            _threadManager.RunOnUiThread(() =>
            {
                _mainTable.ReloadData();
                    _adapter.EmptyMessage_Update();
                _swipeRefresh.EndRefreshing();
            });
        }

        [TopicSubscription]
        private void OnBookingsChanged(BookingsChangedTopic topic)
        {
            // A topic change reuses the pull-to-refresh path, so it also syncs before reloading.
            this.OnRefresh();
        }

        private void OnItemClicked(BookingDO e)
        {
            // The navigation provider is optional, so without one the tap does nothing. The
            // booking's Guid is cast to FormGuid and opened as a Booking form.
            _navigationProvider?.PushView<FormDetailFragment>(true, f =>
            {
                f.Initialise(FormTypeEnum.Booking, (FormGuid)e.Guid);
            });
        }
    }
}

/*
 * Lists the vehicles stored in the local database, sorted by display name, and reloads them each
 * time the fragment resumes. A pull-to-refresh or a VehiclesChangedTopic message runs the vehicle
 * sync service in the background and then reloads from the database. Tapping a row pushes
 * VehicleEditFragment initialised with that row's model. The two add buttons push
 * VehicleAddFragment, one in its plain form and one after Initialise_Rental.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.CommonLib.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;

public class VehicleListFragment : FragmentBase,
    SwipeRefreshLayout.IOnRefreshListener
{
    public static int LayoutResource = Resource.Layout.VehicleListFragment;
    //
    private readonly VehicleAdapter _adapter;
    //
    private SwipeRefreshLayout? _swipeRefresh;
    private ConstraintLayout? _constraintLayout;
    private RecyclerView? _mainTable;
    private TextView? _emptyTextView;
    private Button? _addRentalButton;
    private Button? _addButton;
    //
    [InjectAttribute] protected readonly IVehicleSyncService _vehicleSyncService = null!;
    [InjectAttribute] private readonly IServiceScopeFactory? _factory = null!;

    public override PageEnum TabSelected => PageEnum.Payment;

    public VehicleListFragment()
        : base()
    {
        // The adapter is built once per fragment instance with Item_Click as its row callback, and
        // is reused when the view is recreated.
        _adapter = new VehicleAdapter(Item_Click);
    }

    public override void OnResume()
    {
        base.OnResume();
        View_InitialiseForDisplay();
    }

    public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
    {
        var view = LoadViews(inflater, container);

        _mainTable!.SetLayoutManager(new LinearLayoutManager(this.Context));
        _mainTable.SetItemAnimator(new DefaultItemAnimator());
        //
        _adapter.RegisterEmptyMessage(_emptyTextView, _localisationRepository.Vehicle_No_Vehicles);
        _mainTable.SetAdapter(_adapter);
        //
        _swipeRefresh!.SetOnRefreshListener(this);

        return view;
    }

    public override void OnStart()
    {
        base.OnStart();
        //
        _addButton!.Click += _addButton_Click;
        _addRentalButton!.Click += _addRentalButton_Click;
    }

    public override void OnStop()
    {
        base.OnStop();
        //
        _addButton!.Click -= _addButton_Click;
        _addRentalButton!.Click -= _addRentalButton_Click;
    }

    private void Item_Click(object? sender, VehicleModel item)
    {
        // The tapped model is passed to the edit fragment through Initialise before that fragment
        // creates its view.
        _navigationProvider?.PushView<VehicleEditFragment>(true, (f) => f.Initialise(item));
    }

    private void _addButton_Click(object? sender, EventArgs e)
    {
        _navigationProvider?.PushView<VehicleAddFragment>(true);
    }

    private void _addRentalButton_Click(object? sender, EventArgs e)
    {
        _navigationProvider?.PushView<VehicleAddFragment>(true, f => f.Initialise_Rental());
    }

    private View? LoadViews(LayoutInflater inflater, ViewGroup? container)
    {
        var view = inflater.Inflate(LayoutResource, container, false);
        LoadViews(view);
        return view;
    }

    private void LoadViews(View rootView)
    {
        _swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
        _constraintLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.constraintLayout);
        _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.mainTable);
        _emptyTextView = rootView.FindViewById<TextView>(Resource.Id.emptyList);
        _addRentalButton = rootView.FindViewById<Button>(Resource.Id.addRental_button);
        _addButton = rootView.FindViewById<Button>(Resource.Id.add_button);
    }

    /// <summary>
    /// Reloads the list and sets the button titles and toolbar on every resume. The subheading
    /// inserts the user's formatted id into Main_SubHeading.
    /// </summary>
    private void View_InitialiseForDisplay()
    {
        this.DataReload();

        _addButton!.SetTitle(_localisationRepository.Vehicle_List_AddButton);
        _addRentalButton!.SetTitle(_localisationRepository.Vehicle_List_AddRentalButton);

        _toolBarProvider?.Heading_Set(_localisationRepository.Vehicle_List_Heading);
        _toolBarProvider?.HeadingSub_Set(String.Format(_localisationRepository.Main_SubHeading,_settingsRepository.User_DorriBexId_Formatted));
        _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

        this.DataReload();
    }

    public void OnRefresh()
    {
        _threadManager.RunOnBackgroundThread(async () =>
        {
            try
            {
                // Sync failures are only written to debug output, so the reload below still runs
                // and the refresh spinner is stopped.
                await _vehicleSyncService!.SyncAsync();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
            // DataReload is posted to the UI thread, where the database read and the view updates run.
            _threadManager.RunOnUiThread(() =>
            {
                this.DataReload();
            });
        });
    }

    /// <summary>
    /// Builds models from all stored vehicles in display-name order, skipping any row for which
    /// FromVehicleDO returns null. The repository scope is disposed before the UI update is queued.
    /// </summary>
    private void DataReload()
    {
        using (var scope = _factory!.CreateScope())
        {
            var dbRepository = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            //
            var items = new List<VehicleModel>();
            //
            var vehicleDOs = dbRepository.Vehicles_GetAll().OrderBy(x => x.DisplayName);
            foreach (var deal in vehicleDOs)
            {
                var adapter = VehicleModel.FromVehicleDO(deal);
                if (adapter is not null)
                {
                    items.Add(adapter);
                }
            }
            //
            _adapter.Items_Set(items);
        }
        //
        _threadManager.RunOnUiThread(() =>
        {
            // EndRefreshing here is what stops the swipe spinner after both a manual refresh and a
            // topic-driven one.
            _mainTable!.ReloadData();
            //
            _adapter.EmptyMessage_Update();
            //
            _swipeRefresh!.EndRefreshing();
        });
    }

    /// <summary>
    /// Topic message handler. OnRefresh moves the sync itself off the UI thread, so this hop only
    /// starts it.
    /// </summary>
    [TopicSubscriptionAttribute]
    private void OnVehiclesChangedTopic(VehiclesChangedTopic a)
    {
        _threadManager.RunOnUiThread(() =>
        {
            this.OnRefresh();
        });
    }
}

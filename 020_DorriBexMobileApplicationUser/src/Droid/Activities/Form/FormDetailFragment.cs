/*
 * Shows the fields of one form as a RecyclerView list and handles taps on them. The creator calls
 * Initialise to put the form type and guid into the fragment's arguments, and OnCreateView reads
 * them back. The type picks the IFormDetailService from the service provider. LoadData asks that
 * service to load the form, fills the adapter with its fields and adds a Close button at the end.
 * Taps go to OnItemClicked, which can open an image viewer and passes the tap to the service. The
 * Reload and Close results either run the load again or pop the page.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;


using Microsoft.Extensions.DependencyInjection;

using System;
using System.Threading.Tasks;
using Java.Lang;

using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Droid.Extensions;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Common.Models.FormDetailFields;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Form
{
    public class FormDetailFragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.page_form_detail;

        LinearLayoutManager _layoutManager;
        RecyclerView _mainTable;

        /// <summary>
        /// This fixed guid marks the Close button that LoadData appends, so OnItemClicked can tell
        /// it apart from the form's own fields.
        /// </summary>
        private readonly Guid _closeButtonGuid = new Guid("807CB08F-31E9-42EE-807B-50D656025B90");

        private IFormDetailService _formService;
        private FormDetailAdapter _adapter;

        [InjectAttribute]
        private IFormImageProvider _imageProvider;

        [Argument(typeof(int))]
        private FormTypeEnum _type;
        [Argument]
        private FormGuid _guid;

        /// <summary>
        /// This reads _formService, so it only works once View_Initialise has run in OnCreateView.
        /// </summary>
        public override PageEnum TabSelected => _formService.Page;

        public FormDetailFragment()
        {
        }

        /// <summary>
        /// OnResume runs after OnCreateView, so _formService is already set when the toolbar reads
        /// its heading.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // ArgumentsLoad must run before the adapter is built, because the adapter takes _guid
            // and _type from it.
            ArgumentsLoad();
            _adapter = new FormDetailAdapter(_guid, _type, _imageProvider, OnItemClicked);

            View_Initialise();
            var rootView = LoadViews(inflater, container);

            _layoutManager = new LinearLayoutManager(Context);
            _mainTable.SetLayoutManager(_layoutManager);
            _mainTable.SetItemAnimator(new DefaultItemAnimator());
            _mainTable.SetAdapter(_adapter);

            View_Initialise();
            // LoadData is sent back to the UI thread because it clears and refills the adapter and
            // refreshes the RecyclerView.
            _threadManager.RunOnBackgroundThread(() =>
            {
                _threadManager.RunOnUiThread(async () => await LoadData());
            });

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
            _mainTable = rootView.FindViewById<RecyclerView>(Resource.Id.maintable);
        }

        /// <summary>
        /// Call this before the fragment is shown. It stores the values in the arguments bundle
        /// that ArgumentsLoad reads in OnCreateView.
        /// </summary>
        public void Initialise(FormTypeEnum type, FormGuid guid)
        {
            _type = type;
            _guid = guid;
            ArgumentsBundle();
        }

        private void View_Initialise()
        {
            _formService = _serviceProvider.GetFormDetail(_type);
        }

        private void View_InitialiseForDisplay()
        {
            _toolBarProvider?.Heading_Set(_formService.Text_Form_Heading);
            // The localised subheading is a format string, and the user's formatted id fills its
            // placeholder.
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));

            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
        }

        /// <summary>
        /// If no service was resolved, this falls back to the permit or booking service for those
        /// two types. For any other type it returns and leaves the list as it was. A failed Load
        /// also leaves the list unchanged.
        /// </summary>
        private async Task LoadData()
        {
            if (_formService is null)
            {
                if (_type == FormTypeEnum.Permit)
                {
                    _formService = _serviceProvider.GetRequiredService<IPermitFormDetailService>();
                }
                if (_type == FormTypeEnum.Booking)
                {
                    _formService = _serviceProvider.GetRequiredService<IBookingFormDetailService>();
                }
            }

            if (_formService is null)
            {
                return;
            }

            var result = await _formService.Load(_guid);

            if (!result)
            {
                return;
            }

            // The adapter is cleared first so that a Reload replaces the rows instead of adding
            // them twice. For example, 3 fields become 3 rows plus 1 Close row every time.
            _adapter.Clear();
            foreach (FieldDetailModelBase field in _formService.Model.Fields)
            {
                _adapter.AddItem(field);
            }

            var button = new ButtonFieldDetailModel();
            button.Guid = _closeButtonGuid;
            button.Title = "Close";
            _adapter.AddItem(button);

            _mainTable.ReloadData();
        }

        private void OnItemClicked(FieldDetailModelBase item, int pos)
        {
            if (item.Guid == _closeButtonGuid)
            {
                ProcessResult(FormDetailActionResultEnum.Close);
                return;
            }

            // An image field that has an image opens the viewer with the same form type and guid
            // plus the image guid. An image field with no image opens nothing.
            if (item is ImageFieldDetailModel imageModel)
            {
                if (imageModel.Image.HasValue)
                {
                    _navigationProvider?.PushView<FormImageViewFragment>(true, f =>
                    {
                        f.Initialise(_type, _guid, imageModel.Image.Value);
                    });
                }
            }

            // Every tap except Close reaches the service, including image taps. ProcessResult is
            // handed to the service as a callback, and the task's returned result also goes to
            // ProcessResult.
            _formService.Button_Pressed(item.Guid, ProcessResult)
                .ContinueWith(x => ProcessResult(x.Result));
        }

        /// <summary>
        /// Only Reload and Close do anything here; any other result is ignored.
        /// </summary>
        private void ProcessResult(FormDetailActionResultEnum result)
        {
            if (result == FormDetailActionResultEnum.Reload)
            {
                _threadManager.RunOnBackgroundThread(() =>
                {
                    _threadManager.RunOnUiThread(async () => await LoadData());
                });
                return;
            }

            if (result == FormDetailActionResultEnum.Close)
            {
                _navigationProvider?.Pop();
                return;
            }
        }
    }
}

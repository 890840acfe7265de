/*
 * Scans a barcode with a ZXing scanner fragment and passes the decoded text back through the
 * injected SessionValidationModel. OnStart initialises the scanner library and places the scanner
 * as a child fragment in the container the first time. Each OnResume sets the toolbar and starts
 * scanning, and OnStop stops it. The first scan callback, with or without a result, ends the page
 * by popping it.
 */
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.BarcodeScanner.Droid;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Site;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Session;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Adapters;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using ZXing;
using static Android.Content.Res.Resources;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Session
{
    public class SessionValidationFragment : FragmentBase
    {
        public static readonly int LayoutResource = Resource.Layout.app_session_validation_fragment;

        [Inject]
        readonly SessionValidationModel _sessionValidationModel; 

        ZXingScannerFragmentX _scanFragment;
        FrameLayout _container;

        public override PageEnum TabSelected => PageEnum.Default;

        public override void OnResume()
        {
            base.OnResume();
            _toolBarProvider?.Heading_Set(_localisationRepository.SessionTransfer_Heading);
            _toolBarProvider?.HeadingSub_Set(string.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));
            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);

            Scan();
        }

        #region Create
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            return LoadViews(inflater, container);
        }
        public override void OnStart()
        {
            base.OnStart();

            MobileBarcodeScanner.Initialize(DorriBexApp.App);

            // The null check keeps a restart from adding a second scanner fragment to the
            // container.
            if (_scanFragment == null)
            {
                _scanFragment = new ZXingScannerFragmentX();

                ChildFragmentManager.BeginTransaction().Replace(_container.Id, _scanFragment).Commit();
            }
        }

        public override void OnStop()
        {
            base.OnStop();

            // Stopping here pairs with the StartScanning call made from OnResume, so scanning
            // starts again when the page comes back.
            _scanFragment?.StopScanning();
        }
        #endregion

        #region Private methods
        void Scan()
        {
            _scanFragment?.StartScanning((result) =>
            {
                // Only a non-empty text overwrites ValidationData, and a null or empty result
                // leaves the previous value in place.
                if (result != null && string.IsNullOrEmpty(result.Text) == false)
                {
                    _sessionValidationModel.ValidationData = result.Text;
                }

                // The page is popped on every callback, so a result with no text returns the user
                // without changing the model.
                _navigationProvider?.Pop();
            });
        }

        Android.Views.View LoadViews(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container)
        {
            var view = inflater?.Inflate(LayoutResource, container, false);
            LoadViews(view);
            return view;
        }

        void LoadViews(Android.Views.View rootView)
        {
            // This frame layout's id is the target of the child fragment transaction in OnStart.
            _container = rootView.FindViewById<FrameLayout>(Resource.Id.appSessionValidationFragment_container);
        }
        #endregion
    }
}

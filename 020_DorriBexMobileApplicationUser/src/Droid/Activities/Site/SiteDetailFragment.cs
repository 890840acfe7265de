/*
 * Shows the details of one site. OnCreateView restores the arguments, inflates the layout and
 * hides the image and the details card. Every OnResume sets the toolbar and calls LoadSite, which
 * fetches the site on a background thread. Back on the UI thread, LoadSiteDetail fills the card
 * and stacks zone, booking and permit buttons beneath it, and then LoadSiteImage requests the
 * picture. Two dictionaries map each generated button to its zone or permit, so the shared click
 * handlers can tell which button was pressed. Initialise sets the type and site and calls
 * ArgumentsBundle, and ArgumentsLoad in OnCreateView reads them back.
 */
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Site;
using DorriBex.Mobile.CommonLib;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Extensions;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Common.Utilities;
using DorriBex.Mobile.Application.User.Droid.Activities.OnStreet;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Droid.Views;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Site
{
    public class SiteDetailFragment : FragmentBase
    {
        /// <summary>
        /// Declared with new, so it hides the base class value; LoadViews inflates this layout.
        /// </summary>
        public static new int LayoutResource = Resource.Layout.View_Page_Site_Detail;
        
        #region ImplementViewFragment

        /// <summary>
        /// Passes attachToRoot false because the returned view is attached by the fragment
        /// framework, not here.
        /// </summary>
        private View LoadViews(LayoutInflater inflater, ViewGroup container)
        {
            var rootView = inflater.Inflate(LayoutResource, container, false);
            LoadViews(rootView);
            return rootView;
        }

        private void LoadViews(View rootView)
        {
            _mainLayout = rootView.FindViewById<ConstraintLayout>(Resource.Id.mainLayout);
            _image = rootView.FindViewById<ImageView>(Resource.Id.image);
            _detailsCard = rootView.FindViewById<CardView>(Resource.Id.cardSite);
            _colorView = rootView.FindViewById<View>(Resource.Id.color);
            _icon = rootView.FindViewById<TextView>(Resource.Id.icon);
            _siteName = rootView.FindViewById<TextView>(Resource.Id.siteName);
            _address = rootView.FindViewById<TextView>(Resource.Id.address);
            _line = rootView.FindViewById<View>(Resource.Id.line);
            // Counts the children that come from the layout. LoadSiteDetail removes every child
            // past this count, so added views must come after these. For example, a layout with 6
            // children that gains 4 buttons is cut back to 6 on the next load.
            _baseChildCount = _mainLayout.ChildCount;
        }

        private ConstraintLayout _mainLayout;
        private ImageView _image;
        private CardView _detailsCard;
        private View _colorView;
        private TextView _icon;
        private TextView _siteName;
        private TextView _address;
        private View _line;
        private int _baseChildCount;
        #endregion
        #pragma warning restore CS0649

        [Inject]
        private readonly ISiteImageProvider _siteImageProvider;
        
        [Inject]
        private readonly IApiService _apiService;

        [Inject]
        private readonly DorriBex.Mobile.CommonLib.Interfaces.IResultProcessorProvider _resultProcessorProvider;
        
        /// <summary>
        /// The attribute gives int as the stored type for this enum; TabSelected reads the value to
        /// choose the highlighted tab.
        /// </summary>
        [Argument(typeof(int))]
        private SiteSearchTypeEnum _type;

        [Argument]
        private SiteGuid _siteGuid;

        /// <summary>
        /// Set by LoadSiteDetail and read by LoadSiteImage, so the image load has to run after the
        /// detail load.
        /// </summary>
        private ImageGuid _siteImageGuid;
        
        /// <summary>
        /// Booking maps to the Booking tab and Permit to the Permit tab; any other search type
        /// falls back to FindUs.
        /// </summary>
        public override PageEnum TabSelected
        {
            get
            {
                if (_type == SiteSearchTypeEnum.Booking)
                    return PageEnum.Booking;
                if (_type == SiteSearchTypeEnum.Permit)
                    return PageEnum.Permit;
                return PageEnum.FindUs;
            }
        }

        /// <summary>
        /// Keys are the buttons built by the latest load. Both dictionaries are cleared on each
        /// rebuild, so old buttons do not stay mapped.
        /// </summary>
        private readonly Dictionary<ButtonWithIcons, PermitFormGuid> _permitButtons = new Dictionary<ButtonWithIcons, PermitFormGuid>();
        private readonly Dictionary<ButtonWithIcons, SiteZoneInfoDetails> _zoneButtons = new Dictionary<ButtonWithIcons, SiteZoneInfoDetails>();



        public SiteDetailFragment()
        {
            
        }

        /// <summary>
        /// ArgumentsLoad runs first so that _type and _siteGuid are restored before anything reads
        /// them. The image and card stay hidden until site data arrives, so a failed first load
        /// leaves them hidden.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ArgumentsLoad();
            
            var rootView = LoadViews(inflater, container);
            _image.Visibility = ViewStates.Gone;
            _detailsCard.Visibility = ViewStates.Gone;
            View_Initialise();
            return rootView;
        }

        /// <summary>
        /// Rebuilds the dynamic part of the page from the server data. It runs again on each
        /// resume, so it first removes the previous build.
        /// </summary>
        private void LoadSiteDetail(SiteInfoDetails site)
        {
            // Removes children from the end until only the layout's own children remain, then
            // forgets the old button mappings.
            while (_mainLayout.ChildCount > _baseChildCount)
                _mainLayout.RemoveView(_mainLayout.GetChildAt(_mainLayout.ChildCount - 1));
            _zoneButtons.Clear();
            _permitButtons.Clear();

            _siteImageGuid = site.ImageGuid;
            _address.Text = site.Address;
            _siteName.Text = site.Name;

            // The anchor under which each new item is placed. It starts at the card and moves to
            // every item as it is added, so the items form one column.
            var prev = (View)_detailsCard;

            // Off-street sites get one icon glyph and the accent colour on both the colour strip
            // and the line; all other sites get the other glyph and the secondary colour.
            if (site.HasOffStreet)
            {
                _icon.Text = "U";
                _colorView.SetBackgroundColor_FromResource(Resource.Color.theme_colors_accent);
                _line.SetBackgroundColor_FromResource(Resource.Color.theme_colors_accent);
            }
            else
            {
                _icon.Text = "K";
                _colorView.SetBackgroundColor_FromResource(Resource.Color.theme_colors_secondary);
                _line.SetBackgroundColor_FromResource(Resource.Color.theme_colors_secondary);
            }

            if (site.Zones != null && site.Zones.Any())
            {
                foreach (var zone in site.Zones)
                {
                    var btn = new ButtonWithIcons(Activity);
                    btn.AsZonedParkingButton(zone.Name, _zoneButton_Click);
                    // A generated id lets the ConstraintSet refer to the new button; a view
                    // without an id cannot be the target of a Connect call.
                    btn.Id = View.GenerateViewId();
                    btn.Click += _zoneButton_Click;
                    _mainLayout.AddView(btn);

                    // In a ConstraintLayout a width of 0 means match constraints. With left and
                    // right tied to prev, the button takes the width of the view above it.
                    if (btn.LayoutParameters is ConstraintLayout.LayoutParams param0)
                    {
                        param0.Width = 0;
                        btn.LayoutParameters = param0;
                    }

                    // Clone copies the constraints already on the layout, so applying the set
                    // keeps the earlier connections. It then ties both sides to prev and the top
                    // edge 20 below prev's bottom.
                    var constraintSet0 = new ConstraintSet();
                    constraintSet0.Clone(_mainLayout);
                    constraintSet0.Connect(btn.Id, ConstraintSet.Left, prev.Id, ConstraintSet.Left, 0);
                    constraintSet0.Connect(btn.Id, ConstraintSet.Right, prev.Id, ConstraintSet.Right, 0);
                    constraintSet0.Connect(btn.Id, ConstraintSet.Top, prev.Id, ConstraintSet.Bottom, 20);
                    constraintSet0.ApplyTo(_mainLayout);

                    // For example, with two zones, booking info and one permit, the order is:
                    // card, zone 1, zone 2, booking panel, booking button, permit.
                    _zoneButtons[btn] = zone;
                    prev = btn;
                }
            }

            // The info panel appears only when BookingInfo has text; the booking button is always
            // added for booking sites and goes below the panel when there is one.
            if (site.HasBooking)
            {
                // Booking info
                if (!String.IsNullOrEmpty(site.BookingInfo))
                {
                    var bookingInfo = new Panel(Activity);
                    bookingInfo.AsBookingPanel(site.BookingInfo);
                    bookingInfo.Id = View.GenerateViewId();
                    bookingInfo.Click += _permitButton_Click;
                    _mainLayout.AddView(bookingInfo);

                    if (bookingInfo.LayoutParameters is ConstraintLayout.LayoutParams param)
                    {
                        param.Width = 0;
                        bookingInfo.LayoutParameters = param;
                    }

                    var constraintSet = new ConstraintSet();
                    constraintSet.Clone(_mainLayout);
                    constraintSet.Connect(bookingInfo.Id, ConstraintSet.Left, prev.Id, ConstraintSet.Left, 0);
                    constraintSet.Connect(bookingInfo.Id, ConstraintSet.Right, prev.Id, ConstraintSet.Right, 0);
                    constraintSet.Connect(bookingInfo.Id, ConstraintSet.Top, prev.Id, ConstraintSet.Bottom, 20);
                    constraintSet.ApplyTo(_mainLayout);

                    prev = bookingInfo;
                }

                // Button
                var btnBooking = _localisationRepository.SiteDetails_Booking_Button;
                // A non-empty label from the site replaces the localised default text.
                if (!String.IsNullOrEmpty(site.BookingButton))
                    btnBooking = site.BookingButton;

                var btn = new ButtonWithIcons(Activity);
                btn.AsBookingButton(btnBooking, _bookButton_Click);
                btn.Id = View.GenerateViewId();
                btn.Click += _permitButton_Click;
                _mainLayout.AddView(btn);

                if (btn.LayoutParameters is ConstraintLayout.LayoutParams param0)
                {
                    param0.Width = 0;
                    btn.LayoutParameters = param0;
                }

                var constraintSet0 = new ConstraintSet();
                constraintSet0.Clone(_mainLayout);
                constraintSet0.Connect(btn.Id, ConstraintSet.Left, prev.Id, ConstraintSet.Left, 0);
                constraintSet0.Connect(btn.Id, ConstraintSet.Right, prev.Id, ConstraintSet.Right, 0);
                constraintSet0.Connect(btn.Id, ConstraintSet.Top, prev.Id, ConstraintSet.Bottom, 20);
                constraintSet0.ApplyTo(_mainLayout);

                prev = btn;
            }
            
            if (site.HasPermits)
            {
                // Each entry pairs a permit form guid (Key) with the button text (Value).
                foreach (var permit in site.Permits)
                {
                    var btn = new ButtonWithIcons(Activity);
                    btn.AsPermitButton(permit.Value, _permitButton_Click);
                    btn.Id = View.GenerateViewId();
                    btn.Click += _permitButton_Click;
                    _mainLayout.AddView(btn);
                    
                    if (btn.LayoutParameters is ConstraintLayout.LayoutParams param)
                    {
                        param.Width = 0;
                        btn.LayoutParameters = param;
                    }
                    
                    var constraintSet = new ConstraintSet();
                    constraintSet.Clone(_mainLayout);
                    constraintSet.Connect(btn.Id, ConstraintSet.Left, prev.Id, ConstraintSet.Left, 0);
                    constraintSet.Connect(btn.Id, ConstraintSet.Right, prev.Id, ConstraintSet.Right, 0);
                    constraintSet.Connect(btn.Id, ConstraintSet.Top, prev.Id, ConstraintSet.Bottom, 20);
                    constraintSet.ApplyTo(_mainLayout);

                    // The guid is stored against the button so that _permitButton_Click can start
                    // the matching form.
                    _permitButtons[btn] = permit.Key;
                    prev = btn;
                }
            }

            // The image and card are revealed only after every button has been placed.
            _image.Visibility = ViewStates.Visible;
            _detailsCard.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Reloads the site on every resume, so returning to this page fetches fresh data and
        /// rebuilds the buttons.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            View_InitialiseForDisplay();
        }

        private void _bookButton_Click(object sender, EventArgs e)
        {
            _serviceProvider
                .GetRequiredService<IBookingFormSubmitService>()
                .Start(_siteGuid);
        }
        
        /// <summary>
        /// Only a sender found in _permitButtons starts a form. Any other sender that uses this
        /// handler, such as the booking panel, passes through with no action.
        /// </summary>
        private void _permitButton_Click(object sender, EventArgs e)
        {
            if (sender is ButtonWithIcons btn && 
                _permitButtons.TryGetValue(btn, out var permitGuid))
            {
                _serviceProvider
                    .GetRequiredService<IPermitFormSubmitService>()
                    .Start(_siteGuid, permitGuid);
            }
        }
        
        /// <summary>
        /// Copies the zone into a new ZoneInfoModel and registers it in the DI context before
        /// pushing SessionCreateFragment. If there is no navigation provider, the model is still
        /// registered but no page is pushed.
        /// </summary>
        private void _zoneButton_Click(object sender, EventArgs e)
        {
            if (sender is ButtonWithIcons btn && 
                _zoneButtons.TryGetValue(btn, out var zone))
            {
                var model = new ZoneInfoModel();
                model.Guid = zone.Guid;
                model.Name = zone.Name;
                model.HasBays = zone.HasBays;
                model.HasZoneInfo = zone.HasZoneInfo;
                model.Discount = zone.Discount;
                model.Id = zone.Id;
                
                _diContext.RegisterContextualService(model);

                _navigationProvider
                    ?.PushView<SessionCreateFragment>(true);
            }
        }

        #region Process methods

        /// <summary>
        /// Stores the values through ArgumentsBundle so that ArgumentsLoad in OnCreateView can
        /// restore them.
        /// </summary>
        public void Initialise(SiteSearchTypeEnum type, SiteGuid siteGuid)
        {
            _type = type;
            _siteGuid = siteGuid;
            ArgumentsBundle();
        }

        #endregion

        #region View procedures

        private void View_Initialise()
        {
        }

        private void View_InitialiseForDisplay()
        {
            // The heading is formatted with the user's given name and the sub heading with the
            // user's formatted id.
            _toolBarProvider?
                .Heading_Set(String.Format(_localisationRepository.Main_Heading, _settingsRepository.User_GivenName));
            
            _toolBarProvider?.HeadingSub_Set(String.Format(_localisationRepository.Main_SubHeading, _settingsRepository.User_DorriBexId_Formatted));

            _toolBarProvider?.ToolBar_LeftButton(ButtonTypeEnum.Back);
            
            LoadSite();
        }

        private void LoadSite()
        {
            _threadManager
                .RunOnBackgroundThreadWithProgress(_localisationRepository.SiteDetails_Load_PleaseWait, async _ =>
                {
                    HttpCallMobileResult<SiteInfoResponse> result;

                    using (new AppMinExecTime(500))
                    {
                        result = await _apiService.SiteInfoGet(_siteGuid);
                    }

                    // When the processor rejects the result, the method returns without touching
                    // the views, so the page keeps whatever it showed before.
                    if (! _resultProcessorProvider.ProcessApiServiceResponseResult(result))
                        return;
                    
                    // The views are changed only on the UI thread. The detail load comes before
                    // the image load because it sets _siteImageGuid.
                    await _threadManager.RunOnUiThreadAsync(() =>
                    {
                        LoadSiteDetail(result.Response.Item);
                        LoadSiteImage();
                    });
                });
        }

        private void LoadSiteImage()
        {
            // If the site has no image guid, no request is made; the image view is still visible
            // but gets no bitmap from this load.
            if (_siteImageGuid == ImageGuid.Empty)
                return;
            
            _siteImageProvider.LoadImage(_siteImageGuid, img =>
            {
                _image.SetImageBitmap(img);
            });
        }
        #endregion
    }
}

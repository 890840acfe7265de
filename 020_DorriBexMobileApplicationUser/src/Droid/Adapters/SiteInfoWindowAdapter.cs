/*
 * Builds the Google Maps info window for a tapped site marker from a site list the caller passes
 * in. GetInfoWindow reads the marker's tag as a site index, finds that site and fills a freshly
 * inflated layout through the nested TypedView, which looks up the child views once by id. Sites
 * with off-street parking get accepted and dark green colors; others get red and dark red.
 */
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using DorriBex.Mobile.Application.User.Common.Models.Site;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Adapters
{
    public class SiteInfoWindowAdapter : Java.Lang.Object, GoogleMap.IInfoWindowAdapter
    {
        private readonly LayoutInflater _layoutInflater;
        /// <summary>
        /// Held by reference, not copied, so sites the caller changes later are seen the next time
        /// a window is drawn.
        /// </summary>
        private readonly List<SiteSearchDetailsModel> _sites;

        public SiteInfoWindowAdapter(LayoutInflater layoutInflater, List<SiteSearchDetailsModel> sites)
        {
            _layoutInflater = layoutInflater;
            _sites = sites;
        }

        public View GetInfoWindow(Marker marker)
        {
            // A new view is inflated on every call, so nothing from an earlier marker carries
            // over.
            var view = TypedView.Inflate(_layoutInflater);

            // Markers must be created with an int Tag equal to a site's Index; the cast does not
            // handle a missing or non-integer tag.
            var siteIndex = (int) marker.Tag;
            // With duplicate indexes the first matching site wins; with none, the window shows
            // "Unknown" and keeps the layout's default color and glyph.
            var site = _sites.FirstOrDefault(x => x.Index == siteIndex);
            
            if (site == null)
            {
                view.SiteValue.Text = "Unknown";
            }
            else
            {
                if (site.HasOffStreet)
                {
                    view.ColorView.SetBackgroundColor_FromResource(Resource.Color.accepted);
                    view.ParkingImageView.Text = "U";
                    view.ParkingImageView.SetTextColor_FromResource(Resource.Color.iconDarkGreenColor);
                }
                else
                {
                    view.ColorView.SetBackgroundColor_FromResource(Resource.Color.red);
                    view.ParkingImageView.Text = "K";
                    view.ParkingImageView.SetTextColor_FromResource(Resource.Color.iconDarkRedColor);
                }

                view.SiteValue.Text = site.Name;
            }

            return view.View;
        }

        /// <summary>
        /// The map asks for contents only when GetInfoWindow returns null, which it never does
        /// here.
        /// </summary>
        public View GetInfoContents(Marker marker)
        {
            return null;
        }

        private class TypedView
        {
            public static int LayoutResource = Resource.Layout.info_window_site_view;

            public View View { get; private set; }
            public View ColorView { get; private set; }
            public TextView ParkingImageView { get; private set; }
            public TextView Accelerator { get; private set; }
            public TextView SiteValue { get; private set; }

            public static TypedView Inflate(LayoutInflater layoutInflater)
            {
                // With a null root the layout's root LayoutParams are not applied and the view
                // stays unattached, as a view handed to the map should be.
                return new TypedView(layoutInflater, (ViewGroup)null);
            }

            public static TypedView Inflate(LayoutInflater layoutInflater, ViewGroup rootView)
            {
                return new TypedView(layoutInflater, rootView);
            }

            public static TypedView Inflate(LayoutInflater layoutInflater, ViewGroup rootView, bool attachToRoot)
            {
                return new TypedView(layoutInflater, rootView, attachToRoot);
            }

            public static TypedView Attach(View view)
            {
                return new TypedView(view);
            }

            private TypedView(LayoutInflater layoutInflater, ViewGroup rootView)
            {
                AttachToView(layoutInflater.Inflate(LayoutResource, rootView));
            }

            private TypedView(LayoutInflater layoutInflater, ViewGroup rootView, bool attachToRoot)
            {
                AttachToView(layoutInflater.Inflate(LayoutResource, rootView, attachToRoot));
            }

            private TypedView(View view)
            {
                AttachToView(view);
            }

            /// <summary>
            /// Every constructor ends here, so each TypedView exposes the same child views.
            /// </summary>
            private void AttachToView(View view)
            {
                View = view;
                ColorView = View.FindViewById<View>(Resource.Id.color_view);
                ParkingImageView = View.FindViewById<TextView>(Resource.Id.site_info_window_marker);
                Accelerator = View.FindViewById<TextView>(Resource.Id.accelerator);
                SiteValue = View.FindViewById<TextView>(Resource.Id.site_name);
            }
        }
    }
}

/*
 * Shows one image from a form full screen, with a progress indicator while it loads. Initialise
 * stores the form type, form guid and image guid as arguments, and OnCreateView reads them back.
 * The form service is resolved only so that TabSelected can report its page. The image provider
 * gets three callbacks: one gives the bitmap, one runs when loading starts, and one ends the load
 * without an image. A progress view is created in the second callback and dismissed by either of
 * the other two.
 */
using Android.OS;
using Android.Views;


using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.Application.User.Common.Extensions;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Droid.Attributes;
using DorriBex.Mobile.CommonLib.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Extensions;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Form
{
    public class FormImageViewFragment : FragmentBase
    {
        public static int LayoutResource = Resource.Layout.page_form_image_view;

        [InjectAttribute]
        private readonly IFormImageProvider _imageProvider;
        [InjectAttribute]
        private IProgressViewFactory _progressViewFactory;

        [Argument(typeof(int))]
        private FormTypeEnum _formType;
        [Argument]
        private FormGuid _formGuid;
        [Argument]
        private ImageGuid _imageGuid;

        private ScaleImageView _imageView;

        /// <summary>
        /// This is set in OnCreateView, and TabSelected depends on it.
        /// </summary>
        private IFormDetailService _formService;

        public override PageEnum TabSelected => _formService.Page;

        public FormImageViewFragment()
        {
        }

        public void Initialise(FormTypeEnum type, FormGuid formGuid, ImageGuid imageGuid)
        {
            _formType = type;
            _formGuid = formGuid;
            _imageGuid = imageGuid;
            ArgumentsBundle();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ArgumentsLoad();
            _formService = _serviceProvider.GetFormDetail(_formType);
            View rootView = LoadViews(inflater, container);

            // All three callbacks share this local. It stays null until the start callback creates
            // the view, which is why both dismiss calls use ?.
            IProgressView? progressView = null;

            // Any bitmap left over is cleared before the new load begins.
            _imageView.SetImageBitmap(null);

            _imageProvider.LoadImage(_formGuid, _formType, _imageGuid, img =>
            {
                _imageView.SetImageBitmap(img);
                progressView?.Dismiss();
            },
            () =>
            {
                progressView = _progressViewFactory.Create("Loading Image");
                progressView.Show();
            },
            () =>
            {
                // This callback only removes the progress view and sets no image, so the view
                // stays empty.
                progressView?.Dismiss();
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
            _imageView = rootView.FindViewById<ScaleImageView>(Resource.Id.imageview_content);
        }
    }
}

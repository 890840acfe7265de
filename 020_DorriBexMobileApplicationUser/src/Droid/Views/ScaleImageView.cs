using System;

using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace DorriBex.Mobile.Application.User.Droid.Views
{
    /// <summary>
    /// The image view of the form image page, which layout XML names; it shows the image it is given.
    /// </summary>
    [Register("com.ixnerix.dorribex.views.ScaleImageView")]
    public class ScaleImageView : ImageView
    {
        protected ScaleImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ScaleImageView(Context context) : base(context)
        {
        }

        public ScaleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

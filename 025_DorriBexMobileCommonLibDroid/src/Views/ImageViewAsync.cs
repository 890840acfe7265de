/*
 * ImageView subclass that adds no behaviour, registered under a fixed Java class name so layouts
 * and Java code can refer to it. Each constructor forwards its arguments unchanged to ImageView.
 * The IntPtr/JniHandleOwnership constructor is the form the .NET Android runtime uses to wrap an
 * existing Java instance.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace DorriBex.Mobile.CommonLib.Droid.Views
{
	[Register("com.ixnerix.DorriBex.Views.ImageViewAsync")]
	public class ImageViewAsync : ImageView
	{
		public ImageViewAsync(Context context) : base(context)
		{
		}

		public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ImageViewAsync(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
			defStyleAttr)
		{
		}

		public ImageViewAsync(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context,
			attrs, defStyleAttr, defStyleRes)
		{
		}

		protected ImageViewAsync(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}

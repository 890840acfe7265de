/*
 * Base activity that hosts fragments in one container and acts as the toolbar, navigation,
 * permission and image-picking provider for them. The constructors register the activity in the DI
 * context under those four interfaces. Navigation keeps a static stack of FragmentInfo (fragment
 * type plus arguments). Pushing records an entry and replaces the container's fragment; popping
 * builds a new instance of the previous type and restores its arguments. Toolbar click handlers
 * are attached in OnResume and removed in OnPause. Activity results for image selection, camera
 * capture and Google Pay go to the fragment currently in the container if it implements the
 * matching callback interface.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.Application.User.Droid.Activities.Login;

using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Base
{
    public abstract class RootActivityBase : ActivityBase, IToolBarProvider, INavigationProvider, IPermissionsActivity, IImageSelectProvider
    {
        [Inject]
        private readonly IPermissionsHelper _permissionsHelper;

        protected ActionBarCustom _actionBar;

        [Inject]
        protected readonly IPermissionProvider _permissionProvider;

        [Inject]
        protected readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// Set by ToolBar_LeftButton and read by ActionBar_LeftClicked; only Back makes a left
        /// click pop.
        /// </summary>
        private ButtonTypeEnum _leftButtonType;

        /// <summary>
        /// Static, so the stack is shared by every instance of every subclass and survives activity
        /// recreation. The top entry describes the fragment currently shown.
        /// </summary>
        protected static readonly Stack<FragmentInfo> _fragmentStack = new Stack<FragmentInfo>();

        /// <summary>
        /// Static counter that gives each popup dialog a distinct fragment tag.
        /// </summary>
        private static Int32 _dialogIndex = 0;

        /// <summary>
        /// Holds the camera output URI between CaptureImage_AndroidNew and OnActivityResult,
        /// because the capture result is read from this field rather than from the result intent.
        /// </summary>
        private static Android.Net.Uri _imageCaptureUri = null;

        /// <summary>
        /// Request codes that OnActivityResult uses to tell gallery picks from camera captures.
        /// </summary>
        protected const Int32 RequestCode_Image_Selected = 300;
        protected const Int32 RequestCode_Image_Captured = 301;
        

        protected RootActivityBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // Both constructors register the same four interfaces, so fragments asking the DI
            // context for any of them get this activity.
            _diContext.RegisterContextualService<IToolBarProvider>(this);
            _diContext.RegisterContextualService<INavigationProvider>(this);
            _diContext.RegisterContextualService<IPermissionsActivity>(this);
            _diContext.RegisterContextualService<IImageSelectProvider>(this);
        }

        protected RootActivityBase() : base()
        {
            _diContext.RegisterContextualService<IToolBarProvider>(this);
            _diContext.RegisterContextualService<INavigationProvider>(this);
            _diContext.RegisterContextualService<IPermissionsActivity>(this);
            _diContext.RegisterContextualService<IImageSelectProvider>(this);
        }

        /// <summary>
        /// ActionBarCustom is created only when the layout contains an action_bar view; otherwise
        /// _actionBar stays null and every toolbar call in this class does nothing through ?..
        /// </summary>
        public override void SetContentView(int layoutResId)
        {
            base.SetContentView(layoutResId);

            var action_bar = FindViewById<View>(Resource.Id.action_bar);

            if (action_bar != null)
            {
                _actionBar = new ActionBarCustom(_contentView);
            }
        }

        #region Abstract Functions

        protected abstract void Fragment_Updated(FragmentBase fragmentBase);

        #endregion

        #region IToolBarProvider Implementation

        public void Heading_Set(String value)
        {
            _actionBar?.SetTitle(value);
        }

        public void HeadingSub_Set(String value)
        {
            _actionBar?.SetSubTitle(value);
        }

        #endregion

        #region INavigationProvider Implementation

        /// <summary>
        /// True only when an entry sits below the current fragment; the root entry is never popped.
        /// </summary>
        public Boolean PopPossible()
        {
            return _fragmentStack.Count > 1;
        }

        /// <summary>
        /// The previous fragment is rebuilt through its public parameterless constructor and given
        /// the saved Arguments, so only state kept in Arguments survives. Example: stack [List,
        /// Detail] pops Detail and shows a new List instance.
        /// </summary>
        public void Pop()
        {
            if (_fragmentStack.Count > 1)
            {
                _fragmentStack.Pop();

                var previousView = _fragmentStack.Peek();

                var fragment = previousView.FragmentType?.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new Type[] { }, null)
                    ?.Invoke(new object[] { }) as Fragment;

                if (previousView.Arguments != null && fragment != null)
                {
                    fragment.Arguments = previousView.Arguments;
                }

                SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.fragment_container, fragment)
                    .Commit();
            }
        }

        /// <summary>
        /// Returns true when T was found below the top. Otherwise PopTo has already popped down to
        /// the root, so the push gives [root, T]: from [Home, A, B], PopTo&lt;C&gt; leaves [Home]
        /// and then pushes C.
        /// </summary>
        public Boolean PopTo<T>(Boolean animated, Boolean pushIfNotInStack) where T : FragmentBase, new()
        {
            if (!PopTo<T>(animated))
            {
                PushView<T>(animated);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Entries are discarded while searching, and the current top is popped before any match is
        /// checked. From [Home, A], PopTo&lt;Home&gt; pops A and shows Home. With only one entry
        /// the loop never runs and the result is false.
        /// </summary>
        public Boolean PopTo<T>(Boolean animated) where T : FragmentBase, new()
        {
            while (_fragmentStack.Count > 1)
            {
                _fragmentStack.Pop();

                var previousView = _fragmentStack.Peek();

                if (typeof(T) == previousView.FragmentType)
                {
                    var fragment = previousView.FragmentType.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new Type[] { }, null)
                        ?.Invoke(new object[] { }) as Fragment;

                    if (previousView.Arguments != null && fragment != null)
                    {
                        fragment.Arguments = previousView.Arguments;
                    }

                    SupportFragmentManager
                        .BeginTransaction()
                        .Replace(Resource.Id.fragment_container, fragment)
                        .Commit();

                    return true;
                }
            }
            return false;
        }

        #region PushView

        /// <summary>
        /// initialise runs before the push so that Arguments it sets are captured in FragmentInfo;
        /// Pop and PopTo restore exactly that bundle.
        /// </summary>
        public T PushView<T>(Boolean animated, Action<T> initialise) where T : FragmentBase, new()
        {
            var view = new T();

            initialise?.Invoke(view);

            _fragmentStack.Push(new FragmentInfo
            {
                FragmentType = typeof(T),
                Arguments = view.Arguments,
            });

            SupportFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.fragment_container, view)
                .Commit();

            return view;
        }

        public T PushView<T>(Boolean animated) where T : FragmentBase, new()
        {
            return PushView<T>(animated, null);
        }

        /// <summary>
        /// Clearing first makes the new fragment the only entry, so PopPossible returns false
        /// afterwards.
        /// </summary>
        public T PushRootView<T>(Boolean animated, Action<T> initialise) where T : FragmentBase, new()
        {
            _fragmentStack.Clear();

            return PushView<T>(animated, initialise);
        }

        public T PushRootView<T>(Boolean animated) where T : FragmentBase, new()
        {
            return PushRootView<T>(animated, null);
        }

        #endregion

        #region Activities

        /// <summary>
        /// NewTask with ClearTask starts MainActivity in a fresh task and drops the back stack. The
        /// ClearTop variants below bring an existing MainActivity forward and finish the activities
        /// above it. These methods are virtual so subclasses can route differently.
        /// </summary>
        public virtual void Navigate_Home()
        {
            StartActivity(MainActivity.Intent_Get(this).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
        }

        public virtual void Navigate_Payment()
        {
            StartActivity(MainActivity.Intent_Get(this).AddFlags(ActivityFlags.ClearTop));
        }

        public virtual void Navigate_Terms()
        {
            StartActivity(MainActivity.Intent_Get(this).AddFlags(ActivityFlags.ClearTop));
        }

        public void Navigate_Login()
        {
            StartActivity(LoginRootActivity.Intent_Get(this).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
        }

        public void Navigate_Reboot()
        {
            StartActivity(RestartAppActivity.Intent_Get(this).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
        }


        #endregion

        #endregion

        #region Popup

        /// <summary>
        /// Dialogs are not recorded on _fragmentStack. ShowNow adds the dialog at once, and the tag
        /// index then increments so the next dialog gets a new tag.
        /// </summary>
        public T PopupView<T>(Boolean animated, Action<T> initialise) where T : DialogFragmentBase, new()
        {
            var view = new T();

            initialise?.Invoke(view);

            view.ShowNow(SupportFragmentManager, $"_DIALOG_{_dialogIndex}");

            _dialogIndex += 1;

            return view;
        }

        #endregion

        #region android functions

        /// <summary>
        /// The handlers are removed here and added back in OnResume, so the toolbar raises them
        /// only while the activity is in the foreground and never subscribes them twice.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();

            if (_actionBar != null)
            {
                _actionBar.OnPause();

                _actionBar.OnLeftClick -= _actionBar_OnLeftClick;
                _actionBar.OnRightClick -= _actionBar_OnRightClick;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (_actionBar != null)
            {
                _actionBar.OnResume();

                _actionBar.OnLeftClick += _actionBar_OnLeftClick;
                _actionBar.OnRightClick += _actionBar_OnRightClick;
            }
        }

        #endregion

        #region Toolbar Click Events

        void _actionBar_OnRightClick(Object sender, EventArgs e)
        {
            ActionBar_RightClicked();
        }

        void _actionBar_OnLeftClick(Object sender, EventArgs e)
        {
            ActionBar_LeftClicked();
        }

        /// <summary>
        /// No right-button action by default; subclasses override this to react.
        /// </summary>
        protected virtual void ActionBar_RightClicked()
        {
        }

        /// <summary>
        /// Only Back does anything here; a Menu left button is left to subclasses that override
        /// this method.
        /// </summary>
        protected virtual void ActionBar_LeftClicked()
        {
            if (_leftButtonType == ButtonTypeEnum.Back)
            {
                Pop();
            }
        }

        #endregion

        /// <summary>
        /// The chosen type is stored even when the switch has no case for it; such values leave the
        /// button as it was. None clears the button.
        /// </summary>
        public void ToolBar_LeftButton(ButtonTypeEnum buttonType)
        {
            _leftButtonType = buttonType;

            switch (buttonType)
            {
                case ButtonTypeEnum.None:
                    _actionBar?.SetLeftButton(null);
                    break;
                case ButtonTypeEnum.Menu:
                    _actionBar?.SetLeftButton("A");
                    break;
                case ButtonTypeEnum.Back:
                    _actionBar?.SetLeftButton("f");
                    break;
            }
        }

        /// <summary>
        /// SwitchOff and SwitchOn also set a colour resource; AlertNew passes a second string,
        /// Alert does not. Any unlisted type clears the right button.
        /// </summary>
        public void ToolBar_RightButton(ButtonTypeEnum buttonType)
        {
            if (buttonType == ButtonTypeEnum.SwitchOff)
            {
                _actionBar?.SetRightButton("n", null);
                _actionBar?.SetRightButtonColor_FromResource(Resource.Color.ctl_actionBar_Right);
            }
            else if (buttonType == ButtonTypeEnum.SwitchOn)
            {
                _actionBar?.SetRightButton("o", null);
                _actionBar?.SetRightButtonColor_FromResource(Resource.Color.ctl_actionBar_Right_Off);
            }
            else if (buttonType == ButtonTypeEnum.Menu)
            {
                _actionBar?.SetRightButton("A", null);
            }
            else if (buttonType == ButtonTypeEnum.Alert)
            {
                _actionBar?.SetRightButton("r", null);
            }
            else if (buttonType == ButtonTypeEnum.AlertNew)
            {
                _actionBar?.SetRightButton("r", "s");
            }
            else
            {
                _actionBar?.SetRightButton(null, null);
            }
        }

        #region IPermissionsActivity Implementation

        public Task<Boolean> PermissionRequest(BusinessPermissionEnum permission)
        {
            return _permissionsHelper.PermissionRequest(permission, this);
        }

        /// <summary>
        /// Forwards the results so the helper can complete the request that PermissionRequest
        /// started.
        /// </summary>
        public override void OnRequestPermissionsResult(Int32 requestCode, String[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            _permissionsHelper.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        #endregion

        #region IImageSelectProvider Implementation

        /// <summary>
        /// Asks the system for content of any image MIME type; the chosen URI arrives under
        /// RequestCode_Image_Selected.
        /// </summary>
        public virtual void SelectImage()
        {
            Intent mediaChooser = new Intent();
            mediaChooser.SetType("image/*");
            mediaChooser.SetAction(Intent.ActionGetContent);
            StartActivityForResult(mediaChooser, RequestCode_Image_Selected);
        }

        /// <summary>
        /// Without the camera permission, it requests it and opens the camera only if the request
        /// returns true. A denial does nothing.
        /// </summary>
        public virtual void CaptureImage()
        {
            if (_permissionProvider.IsGranted(BusinessPermissionEnum.Camera))
            {
                CaptureImage_AndroidNew();
            }
            else
            {
                _permissionsHelper.PermissionRequest(BusinessPermissionEnum.Camera, this).ContinueWith(x =>
                 {
                     if (x.Result)
                     {
                         CaptureImage_AndroidNew();
                     }
                 });
            }
        }

        /// <summary>
        /// Creates a temporary file in the cache directory and exposes it through FileProvider. The
        /// URI is passed as the "output" extra so the camera app writes the photo there, and the
        /// flags let that app read and write it.
        /// </summary>
        private void CaptureImage_AndroidNew()
        {
            Intent mediaChooser = new Intent("android.media.action.IMAGE_CAPTURE");
            var file = Java.IO.File.CreateTempFile("photo", "tmp", this.CacheDir);
            _imageCaptureUri = FileProvider.GetUriForFile(this, "com.ixnerix.dorribex", file);
            mediaChooser.PutExtra("output", _imageCaptureUri);
            mediaChooser.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
            StartActivityForResult(mediaChooser, RequestCode_Image_Captured);
        }

        #endregion

        /// <summary>
        /// Only Ok results are handled, but base.OnActivityResult is called for every result. A
        /// gallery pick needs the result intent's Data. A capture uses the stored _imageCaptureUri
        /// and ignores data. Google Pay results are passed on with the result code and intent.
        /// </summary>
        protected override void OnActivityResult(Int32 requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok)
            {

                if (requestCode == RequestCode_Image_Selected)
                {
                    if (data != null)
                    {
                        var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
                        if (fragment != null)
                        {
                            if (fragment is IOnImageSelected fragment1)
                            {
                                var uri = data.Data;
                                fragment1.OnImageSelected(uri);
                            }
                        }
                    }
                }
                else if (requestCode == RequestCode_Image_Captured)
                {
                    var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
                    if (fragment != null)
                    {
                        if (fragment is IOnImageSelected fragment1)
                        {
                            Android.Net.Uri uri = _imageCaptureUri;
                            if (uri != null)
                            {
                                fragment1.OnImageSelected(uri);
                            }
                        }
                    }
                }

                // Google Pay
                else if (requestCode == REQUEST_CODE_GOOGLEPAY_RESULT)
                {
                    if (data != null)
                    {
                        var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
                        if (fragment != null)
                        {
                            if (fragment is IOnGooglePayResult fragment1)
                            {
                                fragment1.OnPayResult(resultCode, data);
                            }
                        }
                    }
                }
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Stack entry: a fragment type to rebuild plus the Arguments bundle to give it. Page is
        /// never set by the push methods in this class.
        /// </summary>
        protected class FragmentInfo
        {
            public Type FragmentType { get; set; }

            public Bundle Arguments { get; set; }

            public PageEnum Page { get; set; }
        }
    }
}

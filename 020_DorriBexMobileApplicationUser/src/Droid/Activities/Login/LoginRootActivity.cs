using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Attributes;

namespace DorriBex.Mobile.Application.User.Droid.Activities.Login;

/// <summary>
/// SingleTask keeps a single instance of this activity in its task, so launching it again reuses
/// that instance. AdjustResize shrinks the layout when the soft keyboard opens, and the screen is
/// locked to portrait.
/// </summary>
[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize, LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
public class LoginRootActivity: RootActivityBase
{
    public static int LayoutResource = Droid.Resource.Layout.LoginRootActivity;

    [Inject] protected readonly IServiceScopeFactory _factory;

    private ConstraintLayout _drawerLayout;

    private FragmentContainerView _container;

    public LoginRootActivity()
    {
    }

    /// <summary>
    /// Builds an explicit intent for this activity with no extras.
    /// </summary>
    public static Intent Intent_Get(Context context)
    {
        Intent intent = new Intent(context, typeof(LoginRootActivity));

        return intent;
    }

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        _logger.LogInformation("{LoginRootActivityName}.{OnCreateName}", nameof(LoginRootActivity), nameof(OnCreate));

        base.OnCreate(savedInstanceState);

        SetContentView(LayoutResource);

        LoadViews();

        _actionBar?.SetTitle("");
        _actionBar?.SetSubTitle("");
        _actionBar?.SetButtons("A", null);

        // Only add the login page if this is the first activity run.
        if (savedInstanceState == null)
        {
            // A recreated activity has its saved state, so the login page is pushed only on the first run
            // and is never stacked twice; as the root, since the static stack still holds the pages of the
            // activity a log out left.
            PushRootView<LoginFragment>(false);
        }
    }

    protected override void Fragment_Updated(FragmentBase fragmentBase)
    {

    }

    private void LoadViews()
    {
        _drawerLayout = FindViewById<ConstraintLayout>(Resource.Id.drawerLayout);

        _container = FindViewById<FragmentContainerView>(Resource.Id.container);
    }
}

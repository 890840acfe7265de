// Stand-in for the AndroidX libraries: RecyclerView (an adapter's items are all bound and shown as children),
// SwipeRefreshLayout, Fragment (FragmentActivity, FragmentManager transactions with a back stack,
// DialogFragment, child fragments), AppCompat, DrawerLayout, ConstraintLayout, CardView and AndroidX.Core.
// Views carry their Java names in [Register] so the layout inflater finds them.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.RecyclerView.Widget
{
    [Register("androidx/recyclerview/widget/RecyclerView")]
    public class RecyclerView : ViewGroup
    {
        private Adapter _adapter;
        private readonly List<ViewHolder> _holders = new();

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public LayoutManager GetLayoutManager() => _layoutManager;
        private LayoutManager _layoutManager;
        public void SetLayoutManager(LayoutManager layout)
        {
            _layoutManager = layout;
            if (layout != null) layout.RecyclerView = this;
        }

        public void SetItemAnimator(ItemAnimator animator) { }
        public void AddItemDecoration(ItemDecoration decor) { }
        public bool HasFixedSize { get; set; }
        public void SetHasFixedSize(bool hasFixedSize) => HasFixedSize = hasFixedSize;

        public Adapter GetAdapter() => _adapter;

        public void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
            {
                Clear();
                _adapter.Detached(this);
                _adapter.OnDetachedFromRecyclerView(this);
            }
            _adapter = adapter;
            if (adapter == null) return;
            adapter.Attached(this);
            adapter.OnAttachedToRecyclerView(this);
            Render();
        }

        /// <summary>The holder shown for a position (all items are shown).</summary>
        public ViewHolder FindViewHolderForAdapterPosition(int position) => position >= 0 && position < _holders.Count ? _holders[position] : null;

        public void ScrollToPosition(int position) { }
        public void SmoothScrollToPosition(int position) { }

        private void Clear()
        {
            foreach (var holder in _holders) _adapter.OnViewDetachedFromWindow(holder);
            _holders.Clear();
            RemoveAllViews();
        }

        /// <summary>Binds every item: a holder per position from OnCreateViewHolder, then OnBindViewHolder.</summary>
        internal void Render()
        {
            Clear();
            for (var position = 0; position < _adapter.ItemCount; position++)
            {
                var holder = _adapter.OnCreateViewHolder(this, _adapter.GetItemViewType(position));
                holder.Position = position;
                _adapter.OnBindViewHolder(holder, position, []);
                _holders.Add(holder);
                AddView(holder.ItemView);
                _adapter.OnViewAttachedToWindow(holder);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            private readonly List<RecyclerView> _views = new();

            protected Adapter() { }
            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) { }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads) => OnBindViewHolder(holder, position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => -1;

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
            public virtual void OnViewRecycled(Java.Lang.Object holder) { }

            internal void Attached(RecyclerView view) => _views.Add(view);
            internal void Detached(RecyclerView view) => _views.Remove(view);

            /// <summary>Every change binds all items again.</summary>
            public void NotifyDataSetChanged() { foreach (var view in _views.ToList()) view.Render(); }
            public void NotifyItemChanged(int position) => NotifyDataSetChanged();

            /// <summary>A change with a payload binds the shown holder again with it (no new holder).</summary>
            public void NotifyItemChanged(int position, Java.Lang.Object payload)
            {
                foreach (var view in _views.ToList())
                    if (view.FindViewHolderForAdapterPosition(position) is { } holder) OnBindViewHolder(holder, position, [payload]);
            }
            public void NotifyItemInserted(int position) => NotifyDataSetChanged();
            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();
            public void NotifyItemRangeChanged(int positionStart, int itemCount) => NotifyDataSetChanged();
            public void NotifyItemRangeInserted(int positionStart, int itemCount) => NotifyDataSetChanged();
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => NotifyDataSetChanged();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) { }

            internal int Position = -1;

            public View ItemView { get; }
            public int AdapterPosition => Position;
            public int BindingAdapterPosition => Position;
            public int AbsoluteAdapterPosition => Position;
            public int LayoutPosition => Position;
        }

        /// <summary>Lays out the recycler view's children: all items are shown, so child i is item i.</summary>
        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView;

            public View GetChildAt(int index) => RecyclerView?.GetChildAt(index);
            public virtual void ScrollToPosition(int position) { }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { }
    }

    public class DefaultItemAnimator : RecyclerView.ItemAnimator
    {
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public DividerItemDecoration(Context context, int orientation) { }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    [Register("androidx/swiperefreshlayout/widget/SwipeRefreshLayout")]
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        private IOnRefreshListener _listener;

        public bool Refreshing { get; set; }

        public event EventHandler Refresh;

        public void SetOnRefreshListener(IOnRefreshListener listener) => _listener = listener;

        /// <summary>Stand-in only, for the host: the user's pull-to-refresh (the spinner shows, Refresh is raised).</summary>
        public void PullToRefresh()
        {
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
            _listener?.OnRefresh();
        }

        public interface IOnRefreshListener
        {
            void OnRefresh();
        }
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>A file's content: URI is content://authority followed by the file's path on this machine.</summary>
    public static class FileProvider
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse($"content://{authority}{file.AbsolutePath}");
    }

    public static class ContextCompat
    {
        public static Java.IO.File GetDataDir(Context context) => context.DataDir;
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id, null);
        public static void StartActivity(Context context, Intent intent, Bundle options) => context.StartActivity(intent);
    }
}

namespace AndroidX.Core.Content.Resources
{
    public static class ResourcesCompat
    {
        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor(id, theme);
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission) => false;
    }
}

namespace AndroidX.Core.Widget
{
    [Register("androidx/core/widget/NestedScrollView")]
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context) { }
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    [Register("androidx/constraintlayout/widget/ConstraintLayout")]
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("androidx/constraintlayout/widget/Barrier")]
    public class Barrier : View
    {
        public Barrier(Context context) : base(context) { }
        public Barrier(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>Constraints between a layout's children; views are not positioned here, so applying changes nothing.</summary>
    public class ConstraintSet : Java.Lang.Object
    {
        public const int Left = 1;
        public const int Right = 2;
        public const int Top = 3;
        public const int Bottom = 4;

        public void Clone(ConstraintLayout constraintLayout) { }
        public void Connect(int startID, int startSide, int endID, int endSide, int margin) { }
        public void ApplyTo(ConstraintLayout constraintLayout) { }
    }
}

namespace AndroidX.CardView.Widget
{
    [Register("androidx/cardview/widget/CardView")]
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    [Register("androidx/drawerlayout/widget/DrawerLayout")]
    public class DrawerLayout : ViewGroup
    {
        private readonly List<IDrawerListener> _listeners = new();

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool IsOpen { get; private set; }

        public void AddDrawerListener(IDrawerListener listener) => _listeners.Add(listener);
        public void RemoveDrawerListener(IDrawerListener listener) => _listeners.Remove(listener);

        public bool IsDrawerOpen(int gravity) => IsOpen;
        public bool IsDrawerOpen(View drawer) => IsOpen;
        public void OpenDrawer(View drawer) => OpenDrawer(0);
        public void CloseDrawer(View drawer) => CloseDrawer(0);

        public void OpenDrawer(int gravity)
        {
            IsOpen = true;
            foreach (var listener in _listeners.ToList()) listener.OnDrawerOpened(this);
        }

        public void CloseDrawer(int gravity)
        {
            IsOpen = false;
            foreach (var listener in _listeners.ToList()) listener.OnDrawerClosed(this);
        }

        public void CloseDrawers() => CloseDrawer(0);

        public interface IDrawerListener
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
            void OnDrawerSlide(View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public AndroidX.AppCompat.Widget.Toolbar SupportActionBar { get; private set; }
        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) => SupportActionBar = toolbar;
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, AndroidX.DrawerLayout.Widget.DrawerLayout.IDrawerListener
    {
        public ActionBarDrawerToggle(Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
        public void SyncState() { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
    }
}

namespace AndroidX.AppCompat.Widget
{
    [Register("androidx/appcompat/widget/AppCompatAutoCompleteTextView")]
    public class AppCompatAutoCompleteTextView : EditText
    {
        public AppCompatAutoCompleteTextView(Context context) : base(context) { }
        public AppCompatAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The suggestions offered as the user types.</summary>
        public BaseAdapter Adapter { get; set; }
    }

    [Register("androidx/appcompat/widget/Toolbar")]
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Title { get; set; }
        public string Subtitle { get; set; }
    }
}

namespace AndroidX.Fragment.App
{
    /// <summary>An activity that hosts fragments: its lifecycle carries its fragments along.</summary>
    public class FragmentActivity : Activity
    {
        private FragmentManager _fragments;

        public FragmentActivity() { }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FragmentManager SupportFragmentManager => _fragments ??= new FragmentManager(this);

        protected internal override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); SupportFragmentManager.MoveAll(2); }
        protected internal override void OnStart() { base.OnStart(); SupportFragmentManager.MoveAll(3); }
        protected internal override void OnResume() { base.OnResume(); SupportFragmentManager.MoveAll(4); }
        protected internal override void OnPause() { SupportFragmentManager.MoveAll(3); base.OnPause(); }
        protected internal override void OnStop() { SupportFragmentManager.MoveAll(2); base.OnStop(); }
        protected internal override void OnDestroy() { SupportFragmentManager.MoveAll(0); base.OnDestroy(); }

        /// <summary>Back pops the fragment back stack first, then finishes.</summary>
        public override void OnBackPressed()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0) SupportFragmentManager.PopBackStackImmediate();
            else base.OnBackPressed();
        }
    }

    [Register("androidx/fragment/app/FragmentContainerView")]
    public class FragmentContainerView : FrameLayout
    {
        public FragmentContainerView(Context context) : base(context) { }
        public FragmentContainerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) { }

        // Lifecycle level: 0 detached, 1 created, 2 view created, 3 started, 4 resumed.
        internal int State;
        internal int ContainerId;

        internal FragmentManager Children;

        public Bundle Arguments { get; set; }
        /// <summary>Fragments inside this one: their containers are in its view; they follow its lifecycle.</summary>
        public FragmentManager ChildFragmentManager => Children ??= new FragmentManager(null, this);
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public int Id => ContainerId;
        public FragmentManager ParentFragmentManager { get; internal set; }
        public FragmentManager FragmentManager => ParentFragmentManager;
        public bool IsAdded => State > 0 && ParentFragmentManager != null;
        public bool IsResumed => State == 4;
        public bool IsVisible => IsAdded && View != null && View.IsShown;
        public bool IsRemoving { get; internal set; }
        public Android.Content.Res.Resources Resources => RequireContext().Resources;
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);

        public FragmentActivity RequireActivity() => Activity ?? throw new InvalidOperationException($"Fragment {GetType().Name} not attached to an activity.");
        public Context RequireContext() => RequireActivity();
        public View RequireView() => View ?? throw new InvalidOperationException($"Fragment {GetType().Name} did not return a View from OnCreateView.");
        public string GetString(int resId) => Resources.GetString(resId);
        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }

    /// <summary>A fragment shown in a dialog: OnCreateDialog's dialog holds its view; OnStart shows it.</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
    {
        private bool _dismissed;

        public DialogFragment() { }
        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Dialog Dialog { get; internal set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;

        public void SetStyle(int style, int theme) { }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext());

        public virtual void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual void Show(FragmentTransaction transaction, string tag)
        {
            _dismissed = false;
            transaction.Add(this, tag).Commit();
        }

        public void ShowNow(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).CommitNow();
        }

        public virtual void Dismiss()
        {
            if (_dismissed) return;
            _dismissed = true;
            ParentFragmentManager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual void DismissAllowingStateLoss() => Dismiss();

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (State >= 3 && !IsRemoving) Dismiss();
        }

        public virtual void OnCancel(IDialogInterface dialog) { }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity _owner;
        private readonly Fragment _parent;
        private readonly List<Fragment> _added = new();
        private readonly List<(string name, List<(bool add, Fragment fragment)> ops)> _backStack = new();
        private int _state;

        internal FragmentManager(FragmentActivity activity, Fragment parent = null) { _owner = activity; _parent = parent; }

        /// <summary>The activity the fragments live in (a child manager's is its parent fragment's).</summary>
        private FragmentActivity Owner => _parent?.Activity ?? _owner;

        public IList<Fragment> Fragments => _added.ToList();
        public int BackStackEntryCount => _backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => _added.LastOrDefault(f => f.ContainerId == id);
        public Fragment FindFragmentByTag(string tag) => _added.LastOrDefault(f => f.Tag == tag);

        public bool ExecutePendingTransactions() => true;

        public void PopBackStack() => new Handler(Looper.MainLooper).Post(() => PopBackStackImmediate());

        /// <summary>Undoes the last transaction put on the back stack.</summary>
        public bool PopBackStackImmediate()
        {
            if (_backStack.Count == 0) return false;
            var (_, ops) = _backStack[^1];
            _backStack.RemoveAt(_backStack.Count - 1);
            for (var i = ops.Count - 1; i >= 0; i--)
                if (ops[i].add) Remove(ops[i].fragment, false);
                else Add(ops[i].fragment, ops[i].fragment.ContainerId, ops[i].fragment.Tag);
            return true;
        }

        internal void Execute(List<(FragmentTransaction.Op op, int container, Fragment fragment, string tag)> ops, string backStackName, bool addToBackStack)
        {
            var done = new List<(bool add, Fragment fragment)>();
            foreach (var (op, container, fragment, tag) in ops)
            {
                if (op == FragmentTransaction.Op.Replace)
                    foreach (var old in _added.Where(f => f.ContainerId == container && f != fragment).ToList())
                    {
                        Remove(old, addToBackStack);
                        done.Add((false, old));
                    }
                if (op == FragmentTransaction.Op.Remove)
                {
                    Remove(fragment, addToBackStack);
                    done.Add((false, fragment));
                }
                else
                {
                    Add(fragment, container, tag);
                    done.Add((true, fragment));
                }
            }
            if (addToBackStack) _backStack.Add((backStackName, done));
        }

        private void Add(Fragment fragment, int container, string tag)
        {
            if (_added.Contains(fragment)) return;
            fragment.ContainerId = container;
            fragment.Tag = tag;
            fragment.IsRemoving = false;
            fragment.ParentFragmentManager = this;
            fragment.Activity = Owner;
            _added.Add(fragment);
            Move(fragment, _parent?.State ?? _state);
        }

        /// <summary>A fragment kept on the back stack loses its view only; otherwise it is destroyed and detached.</summary>
        private void Remove(Fragment fragment, bool keep)
        {
            if (!_added.Remove(fragment)) return;
            fragment.IsRemoving = true;
            Move(fragment, keep ? 1 : 0);
        }

        internal void MoveAll(int state)
        {
            _state = state;
            foreach (var fragment in _added.ToList()) Move(fragment, state);
        }

        private void Move(Fragment f, int level)
        {
            if (level < f.State) f.Children?.MoveAll(level);
            while (f.State < level)
            {
                switch (f.State)
                {
                    case 0:
                        f.Activity = Owner;
                        f.OnAttach(Owner);
                        f.OnCreate(null);
                        break;
                    case 1:
                        CreateView(f);
                        break;
                    case 2:
                        f.State = 3;
                        f.OnStart();
                        continue;
                    case 3:
                        f.OnResume();
                        break;
                }
                f.State++;
            }
            while (f.State > level)
            {
                switch (f.State)
                {
                    case 4: f.OnPause(); break;
                    case 3: f.OnStop(); break;
                    case 2: DestroyView(f); break;
                    case 1:
                        f.OnDestroy();
                        f.State = 0;
                        f.OnDetach();
                        f.Activity = null;
                        f.ParentFragmentManager = null;
                        continue;
                }
                f.State--;
            }
            if (f.State >= 2) f.Children?.MoveAll(f.State);
        }

        private void CreateView(Fragment f)
        {
            var container = f.ContainerId == 0 ? null : (_parent != null ? _parent.View?.FindViewById(f.ContainerId) : Owner.FindViewById(f.ContainerId)) as ViewGroup;
            if (f.ContainerId != 0 && container == null)
                throw new InvalidOperationException($"No view found for id 0x{f.ContainerId:x8} for fragment {f.GetType().Name}");
            if (f is DialogFragment { ShowsDialog: true } dialogFragment)
            {
                dialogFragment.Dialog = dialogFragment.OnCreateDialog(null);
                dialogFragment.Dialog.SetCancelable(dialogFragment.Cancelable);
                dialogFragment.Dialog.SetOnDismissListener(dialogFragment);
                dialogFragment.Dialog.SetOnCancelListener(dialogFragment);
            }
            f.View = f.OnCreateView(LayoutInflater.From(Owner), container, null);
            if (f.View == null) return;
            if (f is DialogFragment { Dialog: { } dialog }) dialog.SetContentView(f.View);
            else container?.AddView(f.View);
            f.OnViewCreated(f.View, null);
        }

        private static void DestroyView(Fragment f)
        {
            f.OnDestroyView();
            if (f.View?.Parent is ViewGroup parent) parent.RemoveView(f.View);
            f.View = null;
            if (f is DialogFragment dialogFragment && dialogFragment.Dialog is { } dialog)
            {
                dialogFragment.Dialog = null;
                dialog.Dismiss();
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        internal enum Op { Add, Replace, Remove }

        private readonly FragmentManager _manager;
        private readonly List<(Op op, int container, Fragment fragment, string tag)> _ops = new();
        private bool _addToBackStack;
        private string _name;

        internal FragmentTransaction(FragmentManager manager) { _manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { _ops.Add((Op.Add, containerViewId, fragment, tag)); return this; }
        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { _ops.Add((Op.Replace, containerViewId, fragment, tag)); return this; }
        public FragmentTransaction Remove(Fragment fragment) { _ops.Add((Op.Remove, fragment.ContainerId, fragment, fragment.Tag)); return this; }
        public FragmentTransaction AddToBackStack(string name) { _addToBackStack = true; _name = name; return this; }
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;

        /// <summary>Runs on the UI thread after the current work (as Android commits).</summary>
        public int Commit()
        {
            new Handler(Looper.MainLooper).Post(CommitNow);
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow() => _manager.Execute(_ops, _name, _addToBackStack);

        public void CommitNowAllowingStateLoss() => CommitNow();
    }
}

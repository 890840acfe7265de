/*
 * A RecyclerView adapter base that keeps its rows in a lock-guarded list and tracks the
 * RecyclerView it is attached to. It forwards window attach and detach events to view holders that
 * implement IViewWindow, and can show or hide an empty-state TextView. The filterable subclass
 * keeps the full list in _allItems and rebuilds _items through an abstract filter whenever the
 * items or the filter text change. The setters shown here don't notify the RecyclerView, so
 * callers trigger a refresh and call EmptyMessage_Update themselves.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;

using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

using Java.Lang;

using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using Object = Java.Lang.Object;

using System;

using DorriBex.Mobile.CommonLib.Droid.Interfaces;

namespace DorriBex.Mobile.CommonLib.Droid.Adapters.Base;

public abstract class AdapterBase<T> : RecyclerView.Adapter
{
    private TextView? _emptyTextView;
    private string _emptyMessage = "";
        
    /// <summary>
    /// Every read and write of this list, including ItemCount and Item_Get, locks on the list
    /// itself.
    /// </summary>
    protected readonly List<T> _items = [];
    protected RecyclerView? _recyclerView;
    public override void OnViewDetachedFromWindow(Object holder)
    {
        base.OnViewDetachedFromWindow(holder);
        // Only holders implementing IViewWindow, such as ViewHolderBase, receive the forwarded
        // callback.
        if (holder is IViewWindow w)
            w.OnViewDetachedFromWindow();
    }
    public override void OnViewAttachedToWindow(Object holder)
    {
        base.OnViewAttachedToWindow(holder);
        if (holder is IViewWindow w)
            w.OnViewAttachedToWindow();
    }

    public override void OnAttachedToRecyclerView(RecyclerView recyclerView)
    {
        base.OnAttachedToRecyclerView(recyclerView);
        // This field stays null while the adapter is not attached, so subclasses must check it
        // before use.
        _recyclerView = recyclerView;
    }
    public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
    {
        base.OnDetachedFromRecyclerView(recyclerView);
        _recyclerView = null;
    }

    /// <summary>
    /// The elements are copied into _items, so later changes to the caller's list don't reach the
    /// adapter.
    /// </summary>
    public virtual void Items_Set(List<T> items)
    {
        lock (_items)
        {
            _items.Clear();
            _items.AddRange(items);
        }
    }
    public virtual void Item_Add(T item)
    {
        lock (_items)
        {
            _items.Add(item);
        }
    }
    protected virtual T Item_Get(int pos)
    {
        lock (_items)
            return _items[pos];
    }

    public override int ItemCount
    {
        get
        {
            lock (_items)
                return _items.Count;
        }
    }
    /// <summary>
    /// Every row uses view type 0 unless a subclass overrides this.
    /// </summary>
    public override int GetItemViewType(int position)
    {
        return 0;
    }

    public void RegisterEmptyMessage(TextView emptyTextView, string emptyMessage)
    {
        _emptyTextView = emptyTextView;
        _emptyMessage = emptyMessage;
    }

    /// <summary>
    /// This does nothing until RegisterEmptyMessage has been called, and it reads ItemCount, so
    /// call it after the items change.
    /// </summary>
    public void EmptyMessage_Update()
    {
        if (_emptyTextView == null)
            return;
            
        if (ItemCount == 0)
        {
            _emptyTextView.Visibility = ViewStates.Visible;
            _emptyTextView.Text = _emptyMessage;
        }
        else
        {
            _emptyTextView.Visibility = ViewStates.Gone;
        }
    }

    protected AdapterBase()
    {
    }

    protected abstract class ViewHolderBase<U> : RecyclerView.ViewHolder, IViewWindow
    {
        public abstract void BindView(U item, int position);

        public ViewHolderBase(View view) : base(view) { }
        public virtual void OnViewDetachedFromWindow() { }
        public virtual void OnViewAttachedToWindow() { }
    }
}

public abstract class AdapterFilterableBase<T> : AdapterBase<T>
{
    protected readonly List<T> _allItems = [];
    protected string _filter = "";
    
    protected abstract IEnumerable<T> GetFilteredItems(IEnumerable<T> allItems, string filter);

    public bool HasFilter => !string.IsNullOrEmpty(_filter);

    public override void Items_Set(List<T> items)
    {
        lock (_items)
        {
            _allItems.Clear();
            _allItems.AddRange(items);
            // ApplyFilter locks _items again, which is allowed because C# locks are reentrant on
            // the same thread.
            ApplyFilter();
        }
    }

    public virtual void Filter(string filter)
    {
        // A null or empty filter makes HasFilter false, but it is still passed unchanged to
        // GetFilteredItems.
        _filter = filter;
        ApplyFilter();
    }
        
    protected virtual void ApplyFilter()
    {
        lock (_items)
        {
            _items.Clear();
            // The filter result is enumerated while the lock is held, so a lazy query runs here
            // and not later.
            _items.AddRange(GetFilteredItems(_allItems, _filter));
        }
    }
}

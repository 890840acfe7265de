/*
 * Fragment navigation. It pushes, pops and roots views, and opens popups. Fragment types are
 * created through new(), and an optional callback runs on the new instance. It also offers
 * shortcuts to fixed destinations.
 */
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Interfaces;
using System;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface INavigationProvider : IContextualService
    {
        /// <summary>
        /// Check this before calling Pop.
        /// </summary>
        bool PopPossible();
        void Pop();
        /// <summary>
        /// PushView&lt;T&gt;(true) binds to this overload. C# prefers a candidate that needs no
        /// default arguments, so the call sets animated, not isBalloon.
        /// </summary>
        T PushView<T>(bool animated) where T : FragmentBase, new();
        /// <summary>
        /// onInitialise is run on the new fragment instance.
        /// </summary>
        T PushView<T>(bool isBalloon = true, Action<T> onInitialise = null) where T : FragmentBase, new();
        /// <summary>
        /// Makes the new fragment the root view.
        /// </summary>
        T PushRootView<T>(bool animated) where T : FragmentBase, new();
        T PushRootView<T>(bool animated, Action<T> initialise) where T : FragmentBase, new();
        /// <summary>
        /// Popups take DialogFragmentBase types rather than FragmentBase.
        /// </summary>
        T PopupView<T>(bool isBalloon = true, Action<T> onInitialise = null) where T : DialogFragmentBase, new();
        bool PopTo<T>(bool animated) where T : FragmentBase, new();
        /// <summary>
        /// pushIfNotInStack picks what happens when T is not already on the stack. The bool result
        /// reports the outcome.
        /// </summary>
        bool PopTo<T>(bool animated, bool pushIfNotInStack) where T : FragmentBase, new();
        void Navigate_Home();
        void Navigate_Login();
        void Navigate_Reboot();
        void Navigate_Payment();
        void Navigate_Terms();
    }
}

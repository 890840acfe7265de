using System;

namespace DorriBex.Mobile.CommonLib.Abstractions.Interfaces
{
    /// <summary>
    /// A view that indicates that work is happening.
    /// </summary>
    public interface IProgressView : IDisposable
    {
        void Show();
        void Hide();
        /// <summary>
        /// Hide and Dismiss are separate members, so callers choose between them.
        /// </summary>
        void Dismiss();
    }
}

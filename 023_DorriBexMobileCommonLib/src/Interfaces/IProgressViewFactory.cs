/*
 * Creates progress views from a message, with or without a title.
 */
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface IProgressViewFactory
{
    IProgressView Create(string message);

    IProgressView Create(string title, string message);
}

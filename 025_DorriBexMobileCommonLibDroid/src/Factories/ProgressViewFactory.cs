/*
 * Creates ProgressView instances through a non-public constructor found by reflection. Each
 * instance gets the current activity, the app context, the thread manager and a title and message.
 * When no title is given, the localised default progress title is used.
 */
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Views;

using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

using System.Reflection;

namespace DorriBex.Mobile.CommonLib.Droid.Factories
{
  public class ProgressViewFactory : IProgressViewFactory
  {
    private readonly IAppContextBase _appContext;
    private readonly IThreadManager _threadManager;
    private readonly ICommonLocalisationProvider _localisationRepository;

    public ProgressViewFactory(IAppContextBase appContext, IThreadManager threadManager, ICommonLocalisationProvider localisationRepository)
    {
      _localisationRepository = localisationRepository;

      _appContext = appContext;
      _threadManager = threadManager;
    }

    private ProgressView Construct(string title, string message)
    {
      // The constructor is matched by exact parameter types and null is returned if none matches.
      // ActivityCurrent is null-forgiven, so a missing current activity is passed on as null
      // rather than stopping creation here.
      return typeof(ProgressView).GetConstructor(
                                      BindingFlags.NonPublic | BindingFlags.Instance,
                                      null, new[] { typeof(Android.App.Activity), typeof(IAppContextBase), typeof(IThreadManager), typeof(string), typeof(string) },
                                      null)?.Invoke(new object[] { _appContext.ActivityCurrent!, _appContext, _threadManager, title, message }) as ProgressView;
    }

    /// <inheritdoc />
    public IProgressView Create(string message)
    {
      // Falls back to the localised default title.
      return Construct(_localisationRepository.Progress_Title_Default, message);
    }

    /// <inheritdoc />
    public IProgressView Create(string title, string message)
    {
      return Construct(title, message);
    }
  }
}

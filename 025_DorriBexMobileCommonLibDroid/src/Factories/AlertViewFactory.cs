/*
 * Builds IAlertView instances for Yes/No, OK-only and custom two-button alerts. It finds a
 * non-public AlertView constructor through reflection and invokes it. Each alert gets the app
 * context, thread manager and clock held by the factory, plus the title, message, button labels
 * and callbacks. Default button labels come from the localisation provider. Every public method
 * goes through the string-button Construct overload.
 */
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Views;

using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

using NodaTime;

using System;
using System.Collections.Generic;
using System.Reflection;

namespace DorriBex.Mobile.CommonLib.Droid.Factories
{
  [RegisterTransient]
  public class AlertViewFactory : IAlertViewFactory
  {
    private readonly IAppContextBase _appContext;
    private readonly ICommonLocalisationProvider _localisationRepository;
    private readonly IThreadManager _threadManager;
    private readonly IClock _clock;

    public AlertViewFactory(IAppContextBase appContext, ICommonLocalisationProvider localisationRepository, IThreadManager threadManager, IClock clock)
    {
      _localisationRepository = localisationRepository;
      _threadManager = threadManager;
      _clock = clock;

      _appContext = appContext;
    }

    /// <inheritdoc />
    public IAlertView CreateYesNo(string title, string message, Action onPositiveButtonClicked, Action? onNegativeButtonClicked = null)
    {
      // Yes becomes the positive button and No the negative one; the negative callback may be
      // null.
      return Construct(title, message, _localisationRepository.Yes, onPositiveButtonClicked, _localisationRepository.No, onNegativeButtonClicked);
    }

    /// <inheritdoc />
    public IAlertView Create(string title, string message, string positiveButton, Action onPositiveButtonClicked, string negativeButton, Action? onNegativeButtonClicked = null)
    {
      return Construct(title, message, positiveButton, onPositiveButtonClicked, negativeButton, onNegativeButtonClicked);
    }

    /// <inheritdoc />
    public IAlertView CreateOk(string title, string message, Action onPositiveButtonClicked)
    {
      // Only the positive label and callback are supplied; the negative label and callback are
      // passed as null.
      return Construct(title, message, _localisationRepository.Ok, onPositiveButtonClicked, null, null);
    }

    /// <inheritdoc />
    public IAlertView CreateOk(string title, string message)
    {
      // Same as above, but the OK button's callback is also null.
      return Construct(title, message, _localisationRepository.Ok, null, null, null);
    }

    /// <summary>
    /// Finds a constructor by its exact ordered parameter types; if none matches, GetConstructor
    /// returns null and this method returns null.
    /// </summary>
    private IAlertView Construct(string title, string message, Dictionary<Guid, string> options, Action<Guid> onOptionChosen)
    {
      return typeof(AlertView).GetConstructor(
                                        BindingFlags.NonPublic | BindingFlags.Instance,
                                        null, new[] { typeof(IAppContextBase), typeof(IThreadManager), typeof(IClock), typeof(string), typeof(string), typeof(Dictionary<Guid, string>), typeof(Action<Guid>) },
                                        null)?.Invoke(new object[] { _appContext, _threadManager, _clock, title, message, options, onOptionChosen }) as IAlertView;
    }

    private IAlertView Construct(string title, string message, string positiveButton, Action? onPositiveButtonClicked, string? negativeButton, Action? onNegativeButtonClicked)
    {
      // The type array is what selects the constructor, so it must list string and Action even
      // where the argument is null, which Invoke accepts for reference-type parameters. Changing
      // AlertView's constructor signature breaks this lookup without a compile error.
      return typeof(AlertView).GetConstructor(
                                        BindingFlags.NonPublic | BindingFlags.Instance,
                                        null, new[] { typeof(IAppContextBase), typeof(IThreadManager), typeof(IClock), typeof(string), typeof(string), typeof(string), typeof(Action), typeof(string), typeof(Action) },
                                        null)?.Invoke(new object?[] { _appContext, _threadManager, _clock, title, message, positiveButton, onPositiveButtonClicked, negativeButton, onNegativeButtonClicked }) as IAlertView;
    }
  }
}

/*
 * Creates progress views for the current activity by reflecting over the non-public
 * ZippyProgressView constructor. It passes the app context, thread manager, a title and a message.
 * The one-argument Create supplies the default localised progress title.
 */
using Android.App;
using System;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Droid.Views;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Factories
{
	[RegisterTransient<IProgressViewFactory>]
	internal class ZippyProgressViewFactory : IProgressViewFactory
	{
		private readonly IAppContextBase _appContext;
		private readonly IThreadManager _threadManager;
		private readonly ICommonLocalisationProvider _localisationRepository;

		public ZippyProgressViewFactory(
			IAppContextBase appContext,
			IThreadManager threadManager,
			ICommonLocalisationProvider localisationRepository)
		{
			_localisationRepository = localisationRepository;

			_appContext = appContext;
			_threadManager = threadManager;
		}

		/// <summary>
		/// Only a constructor whose parameters match argTypes exactly is found; if none exists, the
		/// null-conditional yields null and Construct returns null. The activity used is whatever
		/// ActivityCurrent holds at the moment of the call.
		/// </summary>
		private IProgressView Construct(string title, string message)
		{
			Type[] argTypes =
			{
				typeof(Activity),
				typeof(IAppContextBase),
				typeof(IThreadManager),
				typeof(string),
				typeof(string)
			};

			object[] args =
			{
				_appContext.ActivityCurrent,
				_appContext,
				_threadManager,
				title,
				message
			};

			var view = typeof(ZippyProgressView)
				.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, argTypes, null)?
				.Invoke(args);

			return (IProgressView) view;
		}

		public IProgressView Create(string message)
		{
			return Construct(_localisationRepository.Progress_Title_Default, message);
		}

		public IProgressView Create(string title, string message)
		{
			return Construct(title, message);
		}
	}
}

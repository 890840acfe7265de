/*
 * Turns an API call outcome into a pass/fail flag and shows an OK alert with a localised message
 * for most failures. A network failure or no connection gives the network message. UnknownError
 * gives the server-error message. PayloadValidationError returns false without any alert. Every
 * other HttpResult goes on to a null check on the response, which has its own alert. True comes
 * back only when the HttpResult is none of those three failures and the response is non-null, so
 * callers may use result.Response after a true result.
 */
using Android.Content;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Mobile.Application.User.Common.Repositories;
using DorriBex.Mobile.Application.User.Droid.Activities.Login;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Abstractions.Results;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Providers
{
    [RegisterSingleton]
    public class ResultProcessorProvider : IResultProcessorProvider
    {
        private readonly IAppContext _appContext;
        private readonly ILocalisationRepository _localisationRepository;
        private readonly IAlertViewFactory _alertViewFactory;

        public ResultProcessorProvider(
            IAppContext appContext,
            ILocalisationRepository localisationRepository,
            IAlertViewFactory alertViewFactory)
        {
            _appContext = appContext;
            _localisationRepository = localisationRepository;
            _alertViewFactory = alertViewFactory;
        }

        /// <summary>
        /// The R constraint ties the check to mobile response messages. A false result means the
        /// caller should stop, and any alert it needs has already been shown.
        /// </summary>
        public bool ProcessApiServiceResponseResult<R>(HttpCallMobileResult<R> result) where R : MobileResponseMessageBase
        {
            if(result.HttpResult == HttpCallMobileResultEnum.NetworkFailed
                || result.HttpResult == HttpCallMobileResultEnum.NoNetworkConnection)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Network).Show();

                return false;
            }
            else if (result.HttpResult == HttpCallMobileResultEnum.UnknownError)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Http_ServerError).Show();

                return false;
            }
            else if (result.HttpResult == HttpCallMobileResultEnum.PayloadValidationError)
            {
                bool userLoggedIn = _appContext.UserLoggedIn;

                return false;
            }

            // This check is reached for every HttpResult other than the four values above, and a
            // missing response is treated as failure.
            if (result.Response == null)
            {
                _alertViewFactory.CreateOk(_localisationRepository.Error_Title, _localisationRepository.Error_Response_Null).Show();

                return false;
            }
           
            return true;
        }
        
    }
}

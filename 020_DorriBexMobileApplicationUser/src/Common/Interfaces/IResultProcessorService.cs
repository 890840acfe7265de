/*
 * Checks an HTTP call result, typed to a mobile response message, and reports success as a bool.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Mobile.CommonLib.Abstractions.Results;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IResultProcessorService
    {
        bool ProcessApiServiceResponseResult<R>(HttpCallMobileResult<R> result) where R: MobileResponseMessageBase;
    }
}

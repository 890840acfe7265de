/*
 * Takes the result of an HTTP call whose response type derives from MobileResponseMessageBase and
 * reports a bool outcome.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Mobile.CommonLib.Abstractions.Results;

namespace DorriBex.Mobile.CommonLib.Interfaces;

public interface IResultProcessorProvider
{
    bool ProcessApiServiceResponseResult<R>(HttpCallMobileResult<R> result) where R : MobileResponseMessageBase;
}

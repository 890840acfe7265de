/*
 * Reply to a detection state change, with no fields of its own.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDetectionChangedResponse : MobileResponseMessageBase
    { }
}

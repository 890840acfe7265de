/*
 * Request that carries a new DetectionStateEnum value. If the field is not set, the request sends
 * the enum's default value.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDetectionChangedRequest : MobileRequestMessageBase
    {
        public DetectionStateEnum DetectionState { get; set; }
    }
}

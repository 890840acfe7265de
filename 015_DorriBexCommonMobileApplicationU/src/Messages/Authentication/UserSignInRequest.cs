/*
 * Sign-in request with email and password plus the same device fields as UserRegisterRequest: OS
 * id, device details, IANA time zone and notification token.
 */
using System;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication
{
    public class UserSignInRequest : MobileRequestMessageBase
    {
        public string Email { get; set; } = ""!;
        public string Password { get; set; } = ""!;
        public Guid OS { get; set; } = Guid.Empty;
        public string DeviceDetails { get; set; } = ""!;
        public string CurrentIanaTimezone { get; set; } = ""!;
        public string NotificationToken { get; set; } = ""!;
    }
}

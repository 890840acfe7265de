/*
 * Extends the first registration request with the device's current IANA timezone name and a
 * DeviceDetails string. All three strings are empty until set.
 */
using Newtonsoft.Json;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;

public class NotificationTokenRegistrationV2Request : MobileRequestMessageBase
{
    public string NotificationToken { get; set; } = "";
    public string CurrentIanaTimezone { get; set; } = "";
    public string DeviceDetails { get; set; } = "";
}

/*
 * Notification that carries a Guid and a Query string, with the string empty by default.
 */
using System;

namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class PhoneQueryNotification : NotificationBase
    {
        public Guid Guid { get; set; }

        public string Query { get; set; } = "";
    }
}

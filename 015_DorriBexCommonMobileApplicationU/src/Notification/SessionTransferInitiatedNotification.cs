/*
 * Notification that names a session transfer by Guid. It carries a message and an Options
 * dictionary from Guid to string, which starts empty.
 */
using System;
using System.Collections.Generic;

namespace DorriBex.Common.Mobile.Application.UserLib.Notification
{
    public class SessionTransferInitiatedNotification : NotificationBase
    {
        public Guid SessionTransferGuid { get; set; }

        public string Message { get; set; } = "";

        public Dictionary<Guid, string> Options { get; set; } = new();
    }
}

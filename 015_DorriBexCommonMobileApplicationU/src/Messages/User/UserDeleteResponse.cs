/*
 * Reply to a delete request, with its own Error flag and a Message string that defaults to empty.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDeleteResponse : MobileResponseMessageBase
    {
        public bool Error { get; set; }
        public string Message { get; set; } = "";
    }
}

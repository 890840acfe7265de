/*
 * Holds the current, new and confirmation password strings, each empty by default.
 */
using DorriBex.Mobile.Application.User.Common.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models
{
    public class PasswordChangeModel
    {
        public string PasswordCurrent { get; set; } = "";
        public string PasswordNew { get; set; } = "";
        public string PasswordConfirm { get; set; } = "";
    }
}

/*
 * Holds one email address string, empty by default.
 */
using DorriBex.Mobile.Application.User.Common.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models
{
    public class EmailChangeModel
    {
        public string Email { get; set; } = "";
    }
}

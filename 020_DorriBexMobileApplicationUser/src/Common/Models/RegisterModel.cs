using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models
{
    /// <summary>
    /// What the sign-up pages collect, one instance shared through the DI context from the login
    /// screen to the last page: the user's details and the password.
    /// </summary>
    public class RegisterModel : DetailsEditModel, IContextualService
    {
        public string Password { get; set; } = "";
    }
}

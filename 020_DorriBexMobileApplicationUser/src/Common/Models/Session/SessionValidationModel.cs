/*
 * Holds one validation string, defaulting to empty rather than null, exposed as an
 * IContextualService.
 */
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Session
{
    public class SessionValidationModel : IContextualService
    {
        public string ValidationData { get; set; } = "";
    }
}

/*
 * A contextual service that asks for one permission and reports whether it was granted.
 */
using System.Threading.Tasks;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface IPermissionsActivity : IContextualService
    {
        Task<bool> PermissionRequest(BusinessPermissionEnum permission);
    }
}

/*
 * A location services controller that can try to enable location from an activity and later
 * receive whether the settings resolution turned location on.
 */
using System.Threading.Tasks;
using DorriBex.Mobile.Application.User.BusinessLib.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface INativeLocationServicesController: ILocationServicesController
    {
        Task<bool> TryEnableLocations(ActivityBase activity);
        void OnLocationSettingsResolutionResult(bool locationEnabled);
    }
}

/*
 * Reports location services state as LocationServicesStateEnum.
 */
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface ILocationServicesController
{
    LocationServicesStateEnum State_Get();
}

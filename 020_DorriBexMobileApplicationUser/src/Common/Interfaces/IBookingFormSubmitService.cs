/*
 * A form submit service for bookings that is started for one site before its form is filled and
 * submitted.
 */
using System.Threading.Tasks;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IBookingFormSubmitService : IFormSubmitService
    {
        Task<bool> Start(SiteGuid siteGuid);
    }
}

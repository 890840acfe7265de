/*
 * A form submit service for permits, started with both a site and a permit form.
 */
using System.Threading.Tasks;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IPermitFormSubmitService : IFormSubmitService
    {
        Task<bool> Start(SiteGuid siteGuid, PermitFormGuid permitFormGuid);
    }
}

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    /// <summary>
    /// The permit form's detail screen service (PermitFormDetailService).
    /// </summary>
    public interface IPermitFormDetailService : IFormDetailService
    {
    }
}

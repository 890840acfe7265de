namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    /// <summary>
    /// The booking form's detail screen service (BookingFormDetailService).
    /// </summary>
    public interface IBookingFormDetailService : IFormDetailService
    {
    }
}

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    /// <summary>
    /// The phone service (PhoneService) under an interface of its own, so it can be registered
    /// and started like the other auto-initialised services; callers reach it through topics.
    /// </summary>
    public interface IPhoneService
    {
    }
}

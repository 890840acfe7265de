/*
 * Synchronous source that returns billing movements as a list of IBillingMovement.
 */
namespace DorriBex.Device.EntervoLib.Interfaces
{
    public interface IEntervoProvider
    {
        List<IBillingMovement> UserBillingMovement_Get();
    }
}

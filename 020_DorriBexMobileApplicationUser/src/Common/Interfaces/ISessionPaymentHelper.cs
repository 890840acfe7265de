/*
 * Creates or extends a parking session, pairing the session model with a payment token.
 */
using System.Threading.Tasks;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ISessionPaymentHelper
    {
        Task<bool> SessionCreate(SessionCreateModel model, PaymentTokenBase paymentToken);
        Task<bool> SessionExtend(SessionExtensionModel model, PaymentTokenBase paymentToken);
    }
}

/*
 * Runs the session-extension charge once a payment token is supplied: MakePayment shows a wait
 * indicator, then, inside the thread manager's background call, passes the injected
 * SessionExtensionModel and the token to the session payment helper's SessionExtend.
 */
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;

using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Models.OnStreet;
using DorriBex.Mobile.Application.User.Droid.Activities.Base;
using DorriBex.Mobile.CommonLib.Attributes;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Activities.OnStreet
{
    public class SessionExtensionPaymentFragment : PaymentListFragmentBase
    {
        [Inject]
        private readonly IProgressViewFactory _progressViewFactory;

        [Inject]
        private SessionExtensionModel _model;

        [Inject]
        private readonly ISessionPaymentHelper _sessionPaymentHelper;

        public override PageEnum TabSelected => PageEnum.Home;

        protected override void MakePayment(PaymentTokenBase paymentToken)
        {
            var progress = _progressViewFactory.Create(_localisationRepository.Session_Confirm_PleaseWait);
            progress.Show();

            _threadManager.RunOnBackgroundThread(async () =>
            {
                try
                {
                    await _sessionPaymentHelper.SessionExtend(_model, paymentToken);
                }
                finally
                {
                    // Sits in finally so the indicator closes whether SessionExtend completes or
                    // throws. This method does nothing else with the outcome, so any follow-up
                    // belongs to the helper.
                    progress.Dismiss();
                }
            });
        }
    }
}

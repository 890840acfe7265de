/*
 * Runs the session-creation charge once a payment token is supplied: MakePayment shows a wait
 * indicator, then, inside the thread manager's background call, passes the injected
 * SessionCreateModel and the token to the session payment helper's SessionCreate.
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
    public class SessionPaymentFragment : PaymentListFragmentBase
    {
        [Inject]
        private readonly IProgressViewFactory _progressViewFactory;

        [Inject]
        private SessionCreateModel _model;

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
                    await _sessionPaymentHelper.SessionCreate(_model, paymentToken);
                }
                finally
                {
                    // Sits in finally so the indicator closes whether SessionCreate completes or
                    // throws. This method does nothing else with the outcome, so any follow-up
                    // belongs to the helper.
                    progress.Dismiss();
                }
            });
        }
    }
}

/*
 * Read-only localised strings used for detection notifications, alerts and processing messages.
 * Most have gate and door variants, plus shared labels such as the error title and the Ok button
 * text.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessLocalisationProvider
{
    string Detection_CreditCardErrorTitle { get; }
    string Detection_CreditCardErrorMessage { get; }
    string Detection_GateOpenedTitle { get; }
    string Detection_InvalidAccessTitle { get; }
    string Detection_InvalidAccessMsg { get; }
    string Detection_P_RespTitle { get; }
    string Detection_P_RespMsg { get; }

    /// <summary>
    /// Gate-side processing and credit-card notification texts; their door counterparts come later.
    /// </summary>
    string ProcessingNotificationMessage { get; }

    string CreditCardInvalidNotificationMessage { get; }

    string Error_Title { get; }

    string GateNotRespMsg { get; }

    string Ok { get; }

    /// <summary>
    /// Door-specific counterparts of the gate strings above, including presence and not-responding
    /// texts.
    /// </summary>
    string Detection_Door_OpenedTitle { get; }
    string Detection_Door_InvalidAccessTitle { get; }
    string Detection_Door_InvalidAccessMsg { get; }
    string Detection_Door_Presence_Title { get; }
    string Detection_Door_Presence_Message { get; }
    string Door_ProcessingNotificationMessage { get; }
    string Door_CreditCardInvalidNotificationMessage { get; }
    string Door_NotRespondingMessage { get; }
    /// <summary>
    /// Title and message for approaching a manual lane.
    /// </summary>
    string ManualLane_Approaching_Title { get; }
    string ManualLane_Approaching_Message { get; }
}

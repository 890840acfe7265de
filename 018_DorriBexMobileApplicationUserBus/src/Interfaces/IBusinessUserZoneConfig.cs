/*
 * User-level zone tuning. It mirrors the site zone config without its four factors, and nothing
 * here is nullable.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessUserZoneConfig
{
    int Duration { get; }
    double Init { get; }
    double Alpha { get; }
    double Beta { get; }
    double Entry { get; }
    double Sustain { get; }
    double Exit { get; }
    double Adjustment { get; }
    double ActiveDuration { get; }
    double ActiveLimit { get; }
    double Separation { get; }
}

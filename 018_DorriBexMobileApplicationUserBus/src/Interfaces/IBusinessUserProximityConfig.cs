/*
 * User-level proximity tuning. It uses the site proximity names minus Factor, none nullable;
 * Duration and DurationUnder are int, and the rest double.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface IBusinessUserProximityConfig
{
    double Alpha { get; }
    double Beta { get; }
    double Entry { get; }
    double Sustain { get; }
    double Exit { get; }
    int Duration { get; }
    int DurationUnder { get; }
    double ActiveDuration { get; }
    double ActiveLimit { get; }
}

/*
 * Sync outcomes valued 0, 1, then 3, 4, 5; no member has value 2.
 */
namespace DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

public enum SyncResultEnum
{
    NoChanges,
    NewData,
    InProgress = 3,
    Error,
    MoreData,
}

/*
 * Exposes the last version as a decimal.
 */
namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IUpgradeService
    {
        decimal LastVersion { get; }

    }
}

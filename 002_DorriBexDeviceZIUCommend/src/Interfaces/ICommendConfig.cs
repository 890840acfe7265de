/*
 * Supplies the SQL Server connection string that DBContextBase configures.
 */
namespace DorriBex.Device.ZIU.Commend.Interfaces
{
    public interface ICommendConfig
    {
        string ConnectionString { get; }
    }
}

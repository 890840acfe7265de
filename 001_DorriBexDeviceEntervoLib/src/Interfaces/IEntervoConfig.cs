/*
 * Settings DBContextBase reads: the Oracle connection string, and IsPreTwelve to pick the SQL
 * compatibility mode.
 */
namespace DorriBex.Device.EntervoLib.Interfaces
{
    public interface IEntervoConfig
    {
        string ConnectionString { get; }
        bool IsPreTwelve { get; }
    }
}

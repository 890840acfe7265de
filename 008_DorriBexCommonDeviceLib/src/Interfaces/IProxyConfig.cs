/*
 * Configuration holding the proxy URI as a settable string.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IProxyConfig
  {
    string ProxyUri { get; set; }
  }
}

/*
 * Transforms one byte array into another through Obfusticate.
 */
namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IApplicationObfusticationProvider
  {
    byte[] Obfusticate(byte[] bytes);
  }
}

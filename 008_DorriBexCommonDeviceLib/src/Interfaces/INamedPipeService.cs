/*
 * Named pipe service contract: Initialise is awaited as a Task, while Stop is synchronous.
 */
using System.Threading.Tasks;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface INamedPipeService
  {
    Task Initialise();
    void Stop();
  }
}

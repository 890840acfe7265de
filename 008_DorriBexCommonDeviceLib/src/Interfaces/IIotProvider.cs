using System.Collections.Generic;
using System.Threading.Tasks;
using DorriBex.Common.DeviceLib.Enumerations;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  /// <summary>
  /// The callback's result decides how the message is settled: complete, reject or abandon.
  /// </summary>
  public delegate Task<MessageProcessResponse> ProcessBusObject<in T>(T message) where T : IotBusObjectBase; // determine if a reject/abandon/success based

  public interface IIotProvider
  {
    void Initialise();
    void Stop();
    Task<bool> MessageSend(ICorrelationContext correlationContext, IotBusObjectBase busObject);
    void Subscribe<I, T>(ProcessBusObject<T> callBack) where T : IotBusObjectBase;
    /// <summary>
    /// Handler named on the service (x => x.Method); it takes over a message type the provider handles itself.
    /// </summary>
    void Subscribe<TImpl, I, T>(Func<TImpl, ProcessBusObject<T>> handler) where T : IotBusObjectBase;
    void HasNewData();
    void Reconnect();
    List<string> Dump(); // dump current iot state to string log entries
    void DetailedLogging();
  }
}

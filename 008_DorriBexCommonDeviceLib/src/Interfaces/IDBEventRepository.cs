/*
 * Persistence contract for event rows, each saved through the IEventDO shape.
 */
using DorriBex.Common.DeviceLib.DAL.Interfaces;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IDBEventRepository
  {
    void Save(IEventDO eventDO);
  }
}

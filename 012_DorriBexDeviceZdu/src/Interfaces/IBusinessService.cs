/*
 * Maps a received id, RSSI and phone info to a door response.
 */
using DorriBex.Common.BluetoothTransportLib.Enumerations;

namespace DorriBex.Device.Zdu.Interfaces;

public interface IBusinessService
{
    public DoorResponseEnum DorriBexId_Received(long dorriBexId, long rssi, string phoneMan, string phoneType);
}

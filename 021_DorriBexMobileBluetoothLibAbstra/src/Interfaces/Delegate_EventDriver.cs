/*
 * Callback signature carrying only a UTC timestamp of type DateTime.
 */
using System;

namespace DorriBex.Mobile.BluetoothLib.Abstractions.Interfaces
{
    public delegate void Delegate_EventDriver(DateTime timeUTC);
}

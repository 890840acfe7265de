/*
 * Pairs an event code with its text, one row per event type.
 */
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    public class EventTypeDO : DOBase
    {
        public long EventCode { get; set; }
        public string Text { get; set; } = "";
    }
}

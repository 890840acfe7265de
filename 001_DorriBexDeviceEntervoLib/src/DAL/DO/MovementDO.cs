/*
 * Carries one card movement: the device, the facility, the card number and the action time, with a
 * second time property named as UTC.
 */
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    public class MovementDO : DOBase
    {
        public string DeviceCode { get; set; } = "";
        public DateTime ActionTime { get; set; }
        public DateTime ActionTimeUTC { get; set; }
        public int Facility { get; set; }
        public string EPAN { get; set; } = "";
    }
}

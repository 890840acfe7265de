/*
 * Holds one event row and builds a versioned hash of it.
 */
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    public class EventDO : DOBase
    {
        public string Datum { get; set; } = "";
        public long DeviceCode { get; set; }
        public long FacilityCode { get; set; }
        public long CellCode { get; set; }
        public string Text { get; set; } = "";
        public long EventCode { get; set; }
        public string Hash_Get_V1(IUnsecureHashProvider unsecureHashProvider)
        {
            // Each field sits between literal "$$" markers, with FacilityCode before DeviceCode.
            // EventCode is left out, so events that differ only in it hash alike.
            string concatenated_string = $"$${Datum}$${FacilityCode}$${DeviceCode}$${CellCode}$${Text}$$";
            return "V1:" + unsecureHashProvider.Generate(concatenated_string);
        }
    }
}

/*
 * Carries one entry or exit transaction and builds a versioned hash over its card and location
 * fields.
 */
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Device.EntervoLib.DAL.Base;

namespace DorriBex.Device.EntervoLib.DAL.DO
{
    public class TransactionDO : DOBase
    {
        public string EPan                              { get; set; } = "";
        public string DeviceCode                        { get; set; } = "";
        public string FacilityCode                      { get; set; } = "";
        public string CellCode                          { get; set; } = "";
        public DateTime ActionTime                      { get; set; }
        public string CardType                          { get; set; } = "";
        public string LicencePlate                      { get; set; } = "";
        public string TransactionType                   { get; set; } = "";
        public string Hash_Get_V1(IUnsecureHashProvider unsecureHashProvider)
        {
            // Only EPan, FacilityCode, DeviceCode and CellCode feed the hash, each behind a
            // literal "$$". ActionTime, CardType, LicencePlate and TransactionType do not. So an
            // entry and an exit with the same card at the same cell give the same hash.
            string concatenated_string =
              $"$${EPan}" +
              $"$${FacilityCode}" +
              $"$${DeviceCode}" +
              $"$${CellCode}$$";

            return "V1:" + unsecureHashProvider.Generate(concatenated_string);
        }
    }
}

/*
 * Payment kinds as plain int codes: Unknown = 0 is the default, and combinations are separate
 * codes rather than bit flags.
 */
namespace DorriBex.Device.EntervoLib.Enums
{
    public enum PaymentTypeEnum : int
    {
        Unknown = 0,
        Undefined = 50,
        Cash = 51,
        Credit = 52,
        Cash_Credit = 53,
        ValueCard = 54,
        Cash_ValueCard = 55,
        Credit_ValueCard = 56,
        Cash_Cred_Value = 57
    }
}

/*
 * Card kinds as explicit int codes: 1 to 10 run consecutively, then Service_Card jumps to 90.
 */
namespace DorriBex.Device.EntervoLib.Enums
{
    public enum CardTypeEnum : int
    {
        Ticket = 1,
        SeasonCard = 2,
        Congress_Card = 3,
        Parking_Cheque = 4,
        Congress_Cheque = 5,
        Value_Card = 6,
        Meeting_Card = 7,
        Operator_Card = 8,
        CashBack_Ticket = 9,
        Staff_10 = 10,
        Service_Card = 90
    }
}

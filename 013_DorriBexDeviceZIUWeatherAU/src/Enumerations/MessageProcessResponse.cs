/*
 * Three outcomes for handling a message, numbered 1 to 3, so the value 0 names none of them.
 */
namespace DorriBex.Device.ZIU.Weather.AU.Enumerations
{
    public enum MessageProcessResponse
    {
        Complete = 1,
        Reject = 2,
        Abandon = 3
    }
}

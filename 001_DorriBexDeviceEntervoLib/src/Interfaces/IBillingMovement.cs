/*
 * Contract for one billing movement: string identifiers and text, the generation time as both a
 * local and a UTC DateTime, and an optional Transition.
 */
namespace DorriBex.Device.EntervoLib.Interfaces
{
    public interface IBillingMovement
    {
        String ID { get; set; }
        String Text { get; set; }
        DateTime LocalTimeGenerated { get; set; }
        DateTime UTCTimeGenerated { get; set; }
        String Entity_1_ID { get; set; }
        String Entity_2_ID { get; set; }

        String? Transition { get; set; }
    }
}

/*
 * Collects the counters from one import run with the name of the processor that produced it; the
 * name is fixed in the constructor and cannot be set afterwards.
 */
namespace DorriBex.Device.ZIU.Entervo.Model;

public class ImportResultModel
{
    public long AddCount { get; set; }
    public long? SkipCount { get; set; }
    public long DuplicateCount { get; set; }
    public long ErrorCount { get; set; }
    public long PassCount { get; set; }

    public string ProcessorName { get; private set; }

    public ImportResultModel(string processorName)
    {
        ProcessorName = processorName;
    }
}

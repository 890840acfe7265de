namespace DorriBex.Device.ZIU.Commend.Models
{
    public class ImportResultModel
    {
        public long AddCount { get; set; }
        public long DuplicateCount { get; set; }
        public long ErrorCount { get; set; }
        public long PassCount { get; set; }
        public string ProcessorName { get; private set; }

        public ImportResultModel(string processorName)
        {
            ProcessorName = processorName;
        }
    }
}

using Newtonsoft.Json;
using DorriBex.Common.IotLib.IotObjects;

namespace DorriBex.Common.ZIULib.BusObjects
{
    /// <summary>
    /// Command to run a process now
    /// </summary>
    [JsonObject("ZIU.ProcNowBO")]
    public class ProcessNowBusObject : IotBusObjectBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessNowBusObject(string processType)
        {
            // No parameterless constructor is declared, so deserialisation must supply processType
            // through this constructor.
            ProcessType = processType;
        }

        /// <summary>
        /// The process type to execute
        /// </summary>
        public string ProcessType { get; set; }
    }
}

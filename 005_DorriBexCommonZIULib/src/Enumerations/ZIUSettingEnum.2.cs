/*
 * Setting identifiers for the two monitoring intervals, with Unknown as zero.
 */
namespace DorriBex.Common.ZIULib.Enumerations
{
    public enum ZIUSettingEnum
    {
        Unknown = 0,
        MonitoringTemperatureFrequencyMS = 1,
        MonitoringSystemFrequencyMS = 2
    }
}

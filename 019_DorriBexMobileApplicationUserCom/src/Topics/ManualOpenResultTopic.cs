/*
 * Topic message reporting a manual open's result with the device's site, id, type and subtype, all
 * get-only and fixed at construction. The constructor takes them as result, site, id, type,
 * subtype, which is not the property order. Positional arguments must follow the parameter list,
 * since type and subtype are both bytes and a swap would compile.
 */
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.CommonLib.Abstractions.Enumerations;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public class ManualOpenResultTopic : ITopicMessage
    {
        public byte DeviceType { get; }
        public uint DeviceSite { get; }
        public ushort DeviceId { get; }
        public byte DeviceSubType { get; }

        public ManualOpenResultEnum Result { get; }
        public ManualOpenResultTopic(ManualOpenResultEnum manualOpenResult, uint deviceSite, ushort deviceId, byte deviceType, byte deviceSubType)
        {
            DeviceType = deviceType;
            Result = manualOpenResult;
            DeviceSite = deviceSite;
            DeviceId = deviceId;
            DeviceSubType = deviceSubType;
        }
    }
}

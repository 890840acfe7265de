/*
 * Topic message with a list of device strings, initialised empty rather than null.
 */
using System.Collections.Generic;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.CommonLib.Abstractions.Topics
{
    public sealed class DriverDeviceTopic : ITopicMessage
    {
        public List<string> Devices { get; set; } = new List<string>();
    }
}

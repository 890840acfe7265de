/*
 * Row of the buildup query: owning conversation id, start as local date-time, duration and Call2
 * text.
 */
using NodaTime;
using DorriBex.Device.ZIU.Commend.Commend.DAL.Base;

namespace DorriBex.Device.ZIU.Commend.Commend.DAL.DO
{
    public class ConversationBuildupDO : DOBase
    {
        public int Conversation { get; set; }
        public LocalDateTime Begin { get; set; }
        public decimal Duration { get; set; }
        public string Call2 { get; set; }
    }
}

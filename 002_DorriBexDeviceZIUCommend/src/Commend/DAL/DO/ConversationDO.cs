/*
 * Row of the conversation query: id, start as local date-time, duration in seconds, optional
 * operator logon and call text.
 */
using NodaTime;
using DorriBex.Device.ZIU.Commend.Commend.DAL.Base;

namespace DorriBex.Device.ZIU.Commend.Commend.DAL.DO
{
    public class ConversationDO : DOBase
    {
        public int Oid { get; set; }
        public LocalDateTime Begin { get; set; }
        public decimal DurationSeconds { get; set; }
        public long? OperatorLogon { get; set; }
        public string Call { get; set; }
    }
}

/*
 * Data access contract for the call database: a connection check that reports only a bool, two
 * inclusive-range queries for conversation buildups and conversations, and disposal that releases
 * the context.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NodaTime;
using DorriBex.Device.ZIU.Commend.Commend.DAL.Base;
using DorriBex.Device.ZIU.Commend.Commend.DAL.DO;

namespace DorriBex.Device.ZIU.Commend.Commend.DAL
{
    public interface IUnitOfWork : IUnitOfWorkBase, IDisposable
    {
        Task<bool> ConnectionTest();
        Task<List<ConversationBuildupDO>> ConversationBuildups_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime);
        Task<List<ConversationDO>> Conversations_Get(LocalDateTime fromDateTime, LocalDateTime toDateTime);
    }
}

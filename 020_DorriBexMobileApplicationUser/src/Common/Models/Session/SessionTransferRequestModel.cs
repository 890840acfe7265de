/*
 * Names the recipient by a numeric DorriBex id and the session to hand over by its SessionGuid,
 * and nothing here checks that either value is set.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.BusinessLib;
using DorriBex.Mobile.Application.User.Common.Models.Localisation;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Session
{
    public class SessionTransferRequestModel
    {
        public long RecipientDorriBexId { get; set; }
        public SessionGuid SessionId { get; set; }
    }
}

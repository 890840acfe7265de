/*
 * Pairs a session transfer's identifier with a Result value, both plain System.Guid properties
 * with no initialiser, so unset ones read as Guid.Empty.
 */
using System;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.BusinessLib;
using DorriBex.Mobile.Application.User.Common.Models.Localisation;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Session
{
    public class SessionTransferProcessModel
    {
        public Guid SessionTransferGuid { get; set; }
        public Guid Result { get; set; }
    }
}

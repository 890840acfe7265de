/*
 * Builds a display model for one session from a stored search, either by merging every session
 * that shares a group identifier or by loading a single session. The caller's site dictionary
 * works as a cache. Vehicle-required lookups read it first and add any site the repository
 * returns. A null result means nothing could be loaded.
 */
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.BusinessLib.Guids;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.Application.User.Common.DAL.DO;
using DorriBex.Mobile.Application.User.Common.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Session
{
    public class SessionModel
    {
        public string SiteName { get; set; } = "";
        public LocalDateTime EntryTimeLocal { get; set; }
        public LocalDateTime? ExitTimeLocal { get; set; }
        public string ErrorMessage { get; set; } = "";
        public bool OnStreet { get; set; }
        public bool SameDay { get; set; }
        public SessionGuid Guid { get; set; }
        public string LicencePlate { get; set; } = "";

        /// <summary>
        /// Returns null when the group has no sessions, when the single session is not found, or
        /// when the search has neither a usable group guid nor a session guid. An empty group guid
        /// falls through to the session guid branch.
        /// </summary>
        public static SessionModel? Create(SessionSearchDO search, Dictionary<SiteGuid, SiteDO> sites, ILocalisationRepository localisationRepository, IDBRepository repo)
        {
            if (search.GroupGuid.HasValue && search.GroupGuid.Value != SessionGroupGuid.Empty)
            {
                var list = repo.Sessions_GetFor_GroupGuid(search.GroupGuid.Value);
                if (!list.Any())
                {
                    return null;
                }

                // The earliest-starting session supplies the name, guid and street flag, while the
                // entry time is the minimum start across the group. LicencePlate is not set in
                // this branch and stays empty.
                var session = list.OrderBy(x => x.StartTimeLocal).First();

                var ret = new SessionModel
                {
                    SiteName = session.Location,
                    Guid = session.Guid,
                    OnStreet = session.IsOnStreet,
                    EntryTimeLocal = list.Min(x => x.StartTimeLocal)
                };

                // One open session keeps the whole group open. Starts of 09:00 and 14:00 with ends
                // of 11:00 and null give a null exit, while ends of 11:00 and 17:30 give 17:30.
                if (list.Any(x => !x.EndTimeLocal.HasValue))
                {
                    ret.ExitTimeLocal = null;
                }
                else
                {
                    ret.ExitTimeLocal = list.Max(x => x.EndTimeLocal);
                }

                // SameDay stays false whenever the exit is null, so an open session never reads as
                // same-day.
                if (ret.ExitTimeLocal.HasValue)
                {
                    ret.SameDay = ret.EntryTimeLocal.Date == ret.ExitTimeLocal.Value.Date;
                }

                if (list.Any(x => x.VehicleRequired))
                {
                    // A site the repository cannot find is not stored, so a later call looks it up
                    // again, and the message falls back to empty.
                    if (!sites.TryGetValue(session.SiteGuid, out var site))
                    {
                        site = repo.Site_Get(session.SiteGuid);
                        if (site != null)
                            sites[session.SiteGuid] = site;
                    }
                    ret.ErrorMessage = site?.SessionVehicleRequiredMessage ?? "";
                }

                // This is checked after the vehicle test, so an invalid payment anywhere in the
                // group overwrites the vehicle-required message.
                if (list.Any(x => x.PaymentInvalid.GetValueOrDefault()))
                {
                    ret.ErrorMessage = localisationRepository.SessionCell_Payment_Invalid;
                }

                return ret;
            }
            else if (search.SessionGuid.HasValue)
            {
                var session = repo.Session_Get(search.SessionGuid.Value);
                if(session==null)
                {
                    return null;
                }

                var ret = new SessionModel
                {
                    SiteName = session.Location,
                    Guid = session.Guid,
                    OnStreet = session.IsOnStreet,
                    EntryTimeLocal = session.StartTimeLocal,
                    ExitTimeLocal = session.EndTimeLocal,
                    LicencePlate = session.Vehicle
                };

                if (ret.ExitTimeLocal.HasValue)
                {
                    ret.SameDay = ret.EntryTimeLocal.Date == ret.ExitTimeLocal.Value.Date;
                }
                if (session.VehicleRequired)
                {
                    if (!sites.TryGetValue(session.SiteGuid, out var site))
                    {
                        site = repo.Site_Get(session.SiteGuid);
                        if (site != null)
                            sites[session.SiteGuid] = site;
                    }
                    ret.ErrorMessage = site?.SessionVehicleRequiredMessage ?? "";
                }
                else if (session.PaymentInvalid.GetValueOrDefault())
                {
                    ret.ErrorMessage = localisationRepository.SessionCell_Payment_Invalid;
                }

                return ret;
            }

            return null;
        }
    }
}

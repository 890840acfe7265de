/*
 * Request to edit the user's profile. It has no email or password fields, which are changed
 * through their own change requests.
 */
using System;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDetailsChangeRequest : MobileRequestMessageBase
    {
        public string GivenName { get; set; } = "";

        /// <summary>
        /// Salutation and Country are plain Guid values here, whereas UserDetails types them as
        /// SalutationGuid and CountryGuid.
        /// </summary>
        public Guid Salutation { get; set; }

        public string Surname { get; set; } = "";

        public string Address1 { get; set; } = "";

        public string Address2 { get; set; } = "";

        public string PostCode { get; set; } = "";

        public string State { get; set; } = "";

        public string Mobile { get; set; } = "";

        public Guid Country { get; set; }

        public LocalDate DateOfBirth { get; set; }

        public DetectionStateEnum DetectionState { get; set; }
    }
}

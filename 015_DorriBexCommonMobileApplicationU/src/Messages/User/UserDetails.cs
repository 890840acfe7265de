/*
 * Profile of one user, carried by UserDetailsResponse and UserTermsAcceptedResponse. It holds ids,
 * email, name, address, mobile, date of birth and age, country, salutation, flags, registration
 * state, and the current and desired detection states.
 */
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.CommonLib.Enumerations;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.User
{
    public class UserDetails : MobileMessageBase
    {
        public long DorriBexId { get; set; }

        public UserGuid UserGuid { get; set; }

        public string Email { get; set; } = "";

        public string GivenName { get; set; } = "";

        public string Surname { get; set; } = "";

        public string Address1 { get; set; } = "";

        public string Address2 { get; set; } = "";

        public string PostCode { get; set; } = "";

        public string State { get; set; } = "";

        public string Mobile { get; set; } = "";

        /// <summary>
        /// DateOfBirth is a NodaTime LocalDate, with no time of day or time zone.
        /// </summary>
        public LocalDate DateOfBirth { get; set; }

        /// <summary>
        /// Age is a separate field and is not derived from DateOfBirth in this class.
        /// </summary>
        public int Age { get; set; }

        public CountryGuid Country { get; set; }

        public SalutationGuid Salutation { get; set; }

        public bool RequestReview { get; set; }

        public bool OnStreet { get; set; }

        public UserRegistrationStateEnum RegistrationState { get; set; }

        public bool TermsAccepted { get; set; }

        /// <summary>
        /// Both detection fields share DetectionStateEnum, so the current value and the desired
        /// value travel together in one message.
        /// </summary>
        public DetectionStateEnum DetectionState { get; set; }

        public DetectionStateEnum DesiredDetectionState { get; set; }
    }
}

using System;

namespace DorriBex.Mobile.Application.User.Common.Models
{
    /// <summary>
    /// The user's details as the edit screens show and send them: the sign-up fields less the
    /// password. Texts start empty rather than null; Age 0 means none was entered.
    /// </summary>
    public class DetailsEditModel
    {
        public string EmailAddress { get; set; } = "";
        public string Salutation_Text { get; set; } = "";
        public Guid Salutation_Guid { get; set; }
        public string GivenName { get; set; } = "";
        public string Surname { get; set; } = "";
        public string Country_Text { get; set; } = "";
        public Guid Country_Guid { get; set; }
        public string Address { get; set; } = "";
        public string Suburb { get; set; } = "";
        public string PostCode { get; set; } = "";
        public string State { get; set; } = "";
        public string PhoneNumber { get; set; } = "";
        public long Age { get; set; }
    }
}

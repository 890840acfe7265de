/*
 * Registration request with the new user's credentials, name, address, phone, salutation, age and
 * date of birth. It also carries the device's OS id, device details, IANA time zone and
 * notification token.
 */
using System;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Common.Mobile.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication
{
    public class UserRegisterRequest : MobileRequestMessageBase
    {
        public string Email { get; set; } = ""!;
        public string Password { get; set; } = ""!;
        public string GivenName { get; set; } = ""!;
        public string Surname { get; set; } = ""!;
        public string Address1 { get; set; } = ""!;
        public string Address2 { get; set; } = ""!;
        /// <summary>
        /// Country, Salutation and OS are plain Guid values here, not the strongly typed id structs
        /// used elsewhere.
        /// </summary>
        public Guid Country { get; set; } = Guid.Empty;
        public string PostCode { get; set; } = ""!;
        public string State { get; set; } = ""!;
        public string PhoneNumber { get; set; } = ""!;
        public Guid Salutation { get; set; } = Guid.Empty;
        /// <summary>
        /// Age is sent as its own int; nothing in this class derives it from DateOfBirth.
        /// </summary>
        public int Age { get; set; } = 0;
        /// <summary>
        /// NodaTime LocalDate holds a calendar date with no time of day and no zone.
        /// </summary>
        public LocalDate DateOfBirth { get; set; }
        public Guid OS { get; set; } = Guid.Empty;
        public string DeviceDetails { get; set; } = ""!;
        /// <summary>
        /// Nullable, so an omitted value stays null and can be told apart from an explicit false.
        /// </summary>
        public bool? AutoDetection { get; set; }
        public string CurrentIanaTimezone { get; set; } = ""!;
        public string NotificationToken { get; set; } = ""!;
    }
}

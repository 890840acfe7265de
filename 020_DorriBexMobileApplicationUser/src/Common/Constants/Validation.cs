/*
 * Holds a shared error key constant and a regex check of email address shape.
 */
using System;
using System.Text.RegularExpressions;

namespace DorriBex.Mobile.Application.User.Common.Constants
    {
    public static class Validation
        {
        public const string GenericErrorKey = "_";

        public static bool EmailValidate(string email)
            {
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            }
        }
    }

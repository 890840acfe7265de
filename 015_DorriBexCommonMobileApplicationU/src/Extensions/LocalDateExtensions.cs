/*
 * Computes an age as the current local year minus the birth year, ignoring month and day. Results
 * outside 0–100 become 0.
 */
using System;
using NodaTime;

namespace DorriBex.Common.Mobile.Application.UserLib.Extensions;

public static class LocalDateExtensions
{
    public static int ToAge(this LocalDate dob)
    {
        if (dob == LocalDate.MinIsoValue)
            return 0;

        var utcNow = DateTime.Now;
        int utcYear = utcNow.Year;

        int age = utcYear - dob.Year;
        if (age < 0) age = 0;
        if (age > 100) age = 0;

        return age;
    }
}

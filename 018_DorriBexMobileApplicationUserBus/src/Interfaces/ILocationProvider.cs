/*
 * Gets the current location asynchronously; the result is nullable. Caller-info attributes record
 * where the request came from.
 */
using System.Runtime.CompilerServices;
using DorriBex.Mobile.Application.User.BusinessLib.Models;

namespace DorriBex.Mobile.Application.User.BusinessLib.Interfaces;

public interface ILocationProvider
{
    /// <summary>
    /// Callers normally omit the last three arguments, and the compiler fills in file, line and
    /// member.
    /// </summary>
    Task<GeoLocation?> CurrentLocation_Get(
        [CallerFilePath] string callerFilePath = "",
        [CallerLineNumber] long callerLineNumber = -1,
        [CallerMemberName] string callerMember = "");
}

/*
 * Declares AppMinExecTime as a MinExecTime subclass that passes the millisecond argument straight
 * through and adds nothing.
 */
using DorriBex.CommonLib.Utilities;

namespace DorriBex.Mobile.Application.User.Common.Utilities;

public class AppMinExecTime(int minMilliSeconds) : MinExecTime(minMilliSeconds)
{}

/*
 * Lets NullIfEmpty be called as an extension on InstallGuid and InstallGuid?, forwarding to the
 * static overloads.
 */
namespace DorriBex.Common.Mobile.TransportLib.Guids;

public static class InstallGuidExtensions
{
    public static InstallGuid? NullIfEmpty(this InstallGuid? value)
    {
        return InstallGuid.NullIfEmpty(value);
    }

    public static InstallGuid? NullIfEmpty(this InstallGuid value)
    {
        return InstallGuid.NullIfEmpty(value);
    }
}

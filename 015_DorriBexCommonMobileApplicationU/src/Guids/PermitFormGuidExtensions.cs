/*
 * Extension NullIfEmpty forms for PermitFormGuid, usable with method syntax on a nullable value.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class PermitFormGuidExtensions
{
    /// <summary>
    /// A missing value or one equal to PermitFormGuid.Empty yields null; otherwise the value is
    /// returned.
    /// </summary>
    public static PermitFormGuid? NullIfEmpty(
        this PermitFormGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == PermitFormGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static PermitFormGuid? NullIfEmpty(
        this PermitFormGuid value)
    {
        if (value == PermitFormGuid.Empty)
        {
            return null;
        }

        return value;
    }
}

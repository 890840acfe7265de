/*
 * Empty-to-null helpers for FormGuid, resting on that type's == operator and static Empty.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class FormGuidExtensions
{
    /// <summary>
    /// A null or Empty FormGuid becomes null; any other value is returned unwrapped.
    /// </summary>
    public static FormGuid? NullIfEmpty(this FormGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == FormGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static FormGuid? NullIfEmpty(this FormGuid value)
    {
        if (value == FormGuid.Empty)
        {
            return null;
        }

        return value;
    }
}

/*
 * Empty-to-null helpers for FormDefinitionGuid, built on that type's == operator and its static
 * Empty member.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class FormDefinitionGuidExtensions
{
    /// <summary>
    /// Returns null for a missing or Empty value, otherwise the unwrapped value, so callers get a
    /// single "not set" state.
    /// </summary>
    public static FormDefinitionGuid? NullIfEmpty(
        this FormDefinitionGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == FormDefinitionGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static FormDefinitionGuid? NullIfEmpty(
        this FormDefinitionGuid value)
    {
        if (value == FormDefinitionGuid.Empty)
        {
            return null;
        }

        return value;
    }
}

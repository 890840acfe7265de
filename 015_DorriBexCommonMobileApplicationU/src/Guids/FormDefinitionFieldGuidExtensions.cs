/*
 * Extension forms of the empty-to-null rule. They let callers write value.NullIfEmpty() on a
 * nullable FormDefinitionFieldGuid, since Nullable<T> has no such member.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class FormDefinitionFieldGuidExtensions
{
    /// <summary>
    /// Null and Empty both give null; a non-empty value comes back as it is.
    /// </summary>
    public static FormDefinitionFieldGuid? NullIfEmpty(
        this FormDefinitionFieldGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == FormDefinitionFieldGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static FormDefinitionFieldGuid? NullIfEmpty(
        this FormDefinitionFieldGuid value)
    {
        if (value == FormDefinitionFieldGuid.Empty)
        {
            return null;
        }

        return value;
    }
}

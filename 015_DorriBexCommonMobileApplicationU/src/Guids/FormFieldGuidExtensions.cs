/*
 * Extension versions of NullIfEmpty for FormFieldGuid, so a nullable FormFieldGuid can call
 * value.NullIfEmpty() directly.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class FormFieldGuidExtensions
{
    /// <summary>
    /// Both a missing value and one equal to FormFieldGuid.Empty yield null.
    /// </summary>
    public static FormFieldGuid? NullIfEmpty(
        this FormFieldGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == FormFieldGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static FormFieldGuid? NullIfEmpty(
        this FormFieldGuid value)
    {
        if (value == FormFieldGuid.Empty)
        {
            return null;
        }

        return value;
    }
}

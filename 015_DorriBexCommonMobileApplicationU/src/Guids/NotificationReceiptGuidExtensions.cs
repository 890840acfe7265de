/*
 * Extension forms of the empty-to-null rule, giving nullable NotificationReceiptGuid values a
 * method-syntax NullIfEmpty.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Guids;

public static class NotificationReceiptGuidExtensions
{
    /// <summary>
    /// Null and Empty both yield null; a non-empty value is returned as it is.
    /// </summary>
    public static NotificationReceiptGuid? NullIfEmpty(
        this NotificationReceiptGuid? value)
    {
        if (!value.HasValue)
        {
            return null;
        }

        if (value.Value == NotificationReceiptGuid.Empty)
        {
            return null;
        }

        return value.Value;
    }

    public static NotificationReceiptGuid? NullIfEmpty(
        this NotificationReceiptGuid value)
    {
        if (value == NotificationReceiptGuid.Empty)
        {
            return null;
        }

        return value;
    }
}

namespace DorriBex.Mobile.Application.User.Common.Extensions;

public static class ListExtensions
{
    /// <summary>
    /// Adds the item to the top of the list, if the item is already in the list it will be move to front
    /// </summary>
    public static List<T> AddOrMoveToFront<T>(this List<T> items, T item)
        where T : IEquatable<T>
    {
        // Removes only the first equal entry, so any later duplicates stay in the list.
        if (items.Contains(item))
        {
            items.Remove(item);
        }

        items.Insert(0, item);
        return items;
    }

    /// <summary>
    /// An index out of range gives default(T) instead of throwing, which for value types cannot be
    /// told apart from a real default element.
    /// </summary>
    public static T? TryGetByIndex<T>(this IList<T> items, int index)
    {
        if (index >= 0 && items.Count > index)
        {
            return items[index];
        }

        return default;
    }
}

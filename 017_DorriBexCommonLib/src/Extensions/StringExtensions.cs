/*
 * String helpers for blank handling, length capping and a Replace overload that takes a
 * StringComparison. That overload builds its result in a StringBuilder, scanning for
 * non-overlapping matches from left to right.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

#nullable enable

namespace DorriBex.CommonLib.Extensions;
public static class StringExtensions
{
    /// <summary>
    /// returns Null if the string value is null or empty (whitespace)
    /// </summary>        
    public static string? NullIfWhiteSpace(this string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return null;

        return value;
    }


    /// <summary>
    /// returns valueOther if the string value is null or empty (whitespace)
    /// </summary>        
    public static string? IfNullOrEmpty(this string value, string? valueOther)
    {
        // Whitespace-only input also counts as empty, so "  " yields valueOther.
        if (string.IsNullOrWhiteSpace(value))
            return valueOther;

        return value;
    }

    /// <summary>
    /// The attribute tells nullable analysis that a non-null value gives a non-null result.
    /// </summary>
    [return: NotNullIfNotNull(nameof(value))]
    public static string? TrimTo(this string? value, int maxLength)
    {
        if (value == null)
            return null;
        // A string exactly maxLength long falls through to the slice, which returns all of it. A
        // negative maxLength makes the slice throw.
        if (value.Length < maxLength)
            return value;
        return value[..maxLength];
    }

    public static string Replace(this string str, string oldValue, string newValue, StringComparison comparisonType)
    {
        if (str is null)
            throw new ArgumentNullException(nameof(str));

        // An empty str returns before oldValue is checked, so it never throws for a null or empty
        // oldValue.
        if (str.Length == 0)
            return str;

        if (oldValue is null)
            throw new ArgumentNullException(nameof(oldValue));

        if (oldValue.Length == 0)
            throw new ArgumentException("String cannot be of zero length.");

        var sb = new StringBuilder(str.Length);
        // A null or empty newValue removes each match.
        var isNullOrEmpty = string.IsNullOrEmpty(newValue);

        int foundAt;
        var startSearchFromIndex = 0;
        // Each search starts after the previous match, so matches never overlap. Replacing "x" in
        // "aXbx" with "-" under OrdinalIgnoreCase gives "a-b-".
        while ((foundAt = str.IndexOf(oldValue, startSearchFromIndex, comparisonType)) != -1)
        {
            var charsUntilReplacment = foundAt - startSearchFromIndex;
            var isNothingToAppend = charsUntilReplacment == 0;

            if (!isNothingToAppend)
                sb.Append(str, startSearchFromIndex, charsUntilReplacment);

            if (!isNullOrEmpty)
                sb.Append(newValue);

            startSearchFromIndex = foundAt + oldValue.Length;
            // A match that ends the string returns at once, skipping the zero-length tail append.
            if (startSearchFromIndex == str.Length)
                return sb.ToString();
        }

        var charsUntilEOF = str.Length - startSearchFromIndex;
        sb.Append(str, startSearchFromIndex, charsUntilEOF);

        return sb.ToString();
    }
}

using System;

namespace DorriBex.CommonLib.Extensions
{
    /// <summary>
    /// A Guid as 22 characters of URI safe base-64, for use in urls.
    /// </summary>
    public static class GuidExtensions
    {
        public static string ToShortId(this Guid guid)
        {
            return Convert.ToBase64String(guid.ToByteArray())
                .Substring(0, 22)
                .Replace('/', '_')
                .Replace('+', '-');
        }

        public static Guid FromShortId(this string shortId)
        {
            return new Guid(Convert.FromBase64String(shortId.Replace('_', '/').Replace('-', '+') + "=="));
        }
    }
}

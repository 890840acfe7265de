namespace DorriBex.CommonLib.Extensions
{
    /// <summary>
    /// Collapses 0 to null, so a zero id and a missing id are treated alike.
    /// </summary>
    public static class LongExtensions
    {
        /// <summary>
        /// Method to prevent repeated code throughout the system, to detect if a long value is 0, it then
        /// returns null.
        /// </summary>
        public static long? NullIfZero(this long value)
        {
            if (value.Equals(0))
                return null;
            else
                return value;
        }
        /// <summary>
        /// Method to prevent repeated code throughout the system, to detect if a nullable long value is 0, it then
        /// returns null.
        /// </summary>
        public static long? NullIfZero(this long? value)
        {
            if (value == null || value == 0)
                return null;
            else
                return value;
        }
    }
}

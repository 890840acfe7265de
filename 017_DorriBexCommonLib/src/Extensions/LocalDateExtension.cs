using NodaTime;

namespace DorriBex.CommonLib.Extensions
{
    public static class LocalDateExtension
    {
        /// <summary>
        /// The same number as the ZonedDateTime form: (Year*100 + Month)*100 + Day.
        /// </summary>
        public static long ToNumeric(this LocalDate date)
        {
            return (((date.Year) * 100) + date.Month) * 100 + date.Day;
        }
    }
}

/*
 * Gathers time zone IDs for Australian, Canadian and US locations, plus the provider's UTC and Etc
 * IDs and an optional extra ID.
 */
using NodaTime;
using NodaTime.TimeZones;

namespace DorriBex.CommonLib.Extensions;

public static class DateTimeZoneProviderExtension
{
    public static HashSet<string> RelevantIds(this IDateTimeZoneProvider provider) =>
        RelevantIds(provider, null);

    public static HashSet<string> RelevantIds(this IDateTimeZoneProvider provider, string include)
    {
        var tzdb = TzdbDateTimeZoneSource.Default;

        string[] wantedCountries = ["AU", "CA", "US"];

        // Country zones come from the built-in TZDB source, not from the provider passed in.
        var cities = tzdb.ZoneLocations.Where(x => wantedCountries.Contains(x.CountryCode)).Select(z => z.ZoneId)
            .Distinct().OrderBy(id => id).ToHashSet();

        cities.UnionWith(provider.Ids.Where(x =>
                x.StartsWith("UTC", StringComparison.OrdinalIgnoreCase) || x.StartsWith("ETC", StringComparison.OrdinalIgnoreCase))
            .OrderBy(x => x)
        );

        // A null or empty include adds nothing, and a duplicate ID is ignored by the set.
        if (!string.IsNullOrEmpty(include)) cities.Add(include);

        return cities;
    }
}

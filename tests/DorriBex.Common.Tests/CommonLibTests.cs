/*
 * Checks helpers from the common library against Newtonsoft.Json, TypeDescriptor and NodaTime: a
 * Guid-backed typed value that must survive JSON and its type converter, the short text form of a
 * Guid, and numeric date and time forms.
 */
using System.ComponentModel;
using DorriBex.CommonLib.Enumerations;
using DorriBex.CommonLib.Extensions;
using Newtonsoft.Json;
using NodaTime;
using Xunit;

namespace DorriBex.Common.Tests;

public class CommonLibTests
{
    private class Holder
    {
        public CountryGuid Country { get; set; }
    }

    [Fact]
    public void GuidTyped_RoundTripsThroughJsonAndTypeConverter()
    {
        var json = JsonConvert.SerializeObject(new Holder { Country = CountryGuid.Canada });
        Assert.Contains(CountryGuid.Canada.ToGuid().ToString(), json);
        Assert.Equal(CountryGuid.Canada, JsonConvert.DeserializeObject<Holder>(json).Country);

        var converter = TypeDescriptor.GetConverter(typeof(CountryGuid));
        var text = converter.ConvertToString(CountryGuid.USA);
        Assert.Equal(CountryGuid.USA, converter.ConvertFromString(text));
    }

    [Fact]
    public void ShortId_IsUrlSafeAndRoundTrips()
    {
        // Nearly every byte here is 0xFF, and plain base64 of 0xFF bytes is full of '/', so the
        // checks below have something to catch; 16 bytes give 24 base64 characters, 22 without the
        // '==' padding.
        var guid = new Guid("fbffffff-ffff-ffff-ffff-fffffffffffe");
        var shortId = guid.ToShortId();
        Assert.Equal(22, shortId.Length);
        Assert.DoesNotContain('/', shortId);
        Assert.DoesNotContain('+', shortId);
        Assert.Equal(guid, shortId.FromShortId());
        Assert.Equal(CountryGuid.Australia, CountryGuid.FromShortId(CountryGuid.Australia.ToShortId()));
    }

    [Fact]
    public void NumericDates_FollowTheZonedForm()
    {
        var local = new LocalDateTime(2024, 3, 5, 9, 5, 7);
        var zoned = local.InUtc();
        Assert.Equal(zoned.ToNumeric(), local.Date.ToNumeric());
        // 2024-03-05 09:05:07 gives 202403050905: the date as yyyyMMdd, times 10000, plus 9 * 100
        // + 5, with the seconds dropped.
        Assert.Equal(20240305L * 10000 + 905, local.ToNumericHHMM());
        Assert.Equal(zoned.ToNumericHHMMSS(), local.ToNumericHHMMSS());
        // A null LocalDateTime gives 0 rather than throwing.
        Assert.Equal(0, ((LocalDateTime?)null).ToNumericHHMM());
    }
}

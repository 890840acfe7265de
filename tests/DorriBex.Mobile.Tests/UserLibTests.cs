/*
 * Tests the user library's serialization and localisation. A permit form request holding a
 * polymorphic value list is serialised with the $type ids registered by UserLib's
 * StartUp.Initialise and read back through the base message type. Repository fills
 * LocalisationRepositoryBase's properties from their LocalisableDefault attributes for one locale,
 * so the tests see each locale's default text. A session transfer status is parsed from its Guid,
 * number or name.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using NodaTime;
using DorriBex.Common.Mobile.Application.UserLib.Attributes;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Localisation;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.TransportLib.Interfaces;
using Xunit;

namespace DorriBex.Mobile.Tests;

public class UserLibTests
{
    // Takes each text's default for one locale from its attributes, as 020's LocalResourceManager does.
    class Repository : LocalisationRepositoryBase
    {
        /// <summary>
        /// Sets each public property to the value of its attribute for this locale; properties with
        /// no such attribute are left unset, and Initialise runs only after every property has been
        /// visited.
        /// </summary>
        public Repository(LocaleEnum locale)
        {
            foreach (var property in typeof(LocalisationRepositoryBase).GetProperties())
                if (property.GetCustomAttributes<LocalisableDefaultAttribute>().FirstOrDefault(x => x.Locale == locale) is { } text)
                    property.SetValue(this, text.Value);
            Initialise();
        }
    }

    [Fact]
    public void PermitFormSubmit_ValuesReadBackThroughTheirRegisteredIds()
    {
        var services = new ServiceCollection();
        DorriBex.Common.TransportLib.StartUp.ConfigureServices(services, null);
        var provider = services.BuildServiceProvider();
        // Registers the UserLib message ids with the binder before anything is serialised; the
        // $type assertion below depends on this.
        DorriBex.Common.Mobile.Application.UserLib.StartUp.Initialise(provider.GetRequiredService<ICustomSerializationBinder>());
        var serialization = provider.GetRequiredService<ICustomSerialization>();
        var sent = new PermitFormSubmitRequest { SiteGuid = SiteGuid.NewGuid() };
        // 29 February 2024 checks that a leap-day date survives the round trip.
        sent.Values.Add(new DateValueMessage { FieldGuid = FormFieldGuid.NewGuid(), Value = new LocalDate(2024, 2, 29) });

        var json = serialization.SerializeObject(sent);
        // Deserialising as the base message type makes the $type ids choose the concrete classes.
        var read = Assert.IsType<PermitFormSubmitRequest>(serialization.DeserializeObject<MobileRequestMessageBase>(json));

        // The value is tagged with its registered id, not with its CLR type name.
        Assert.Contains("\"$type\":\"Mob.Permit.DateValue\"", json);
        var value = Assert.IsType<DateValueMessage>(Assert.Single(read.Values));
        Assert.Equal((sent.SiteGuid, sent.Values[0].FieldGuid, new LocalDate(2024, 2, 29)), (read.SiteGuid, value.FieldGuid, value.Value));
    }

    [Theory]
    [InlineData(LocaleEnum.de_de, "Privacy_Heading", "Privatsphäre")] // the Booking piece spells it DeDE
    [InlineData(LocaleEnum.zh_hk, "Dec_Short", "12 月")] // the AppInfoMenu piece: TransportLib.Enumerations.LocaleEnum.HK_zh
    [InlineData(LocaleEnum.en, "CreditCard_CardNumber", "Card Number")] // the RegisterCreditCard piece: unitedKingdom, its English default
    [InlineData(LocaleEnum.de, "Today", "Heute")] // the DayMonthNames piece holds its German under CharmEnGb
    public void Repository_GivesTheLocalesText_AndAKeyWithNoTextItself(LocaleEnum locale, string key, string text)
    {
        var repository = new Repository(locale);

        Assert.Equal(text, repository.ValueGet(key));
        // A key that has no text comes back as the key itself.
        Assert.Equal("Session_Timeout", repository.ValueGet("Session_Timeout"));
    }

    [Theory]
    [InlineData(LocaleEnum.zh_cn)]
    [InlineData(LocaleEnum.zh_cht)]
    [InlineData(LocaleEnum.fr)]
    public void ExtensionConfirmButtons_FormatTheTotal(LocaleEnum locale)
    {
        var repository = new Repository(locale);

        // The invariant culture fixes the decimal point, so every locale's button text must end
        // with the total formatted as $1.50.
        Assert.EndsWith("$1.50", string.Format(System.Globalization.CultureInfo.InvariantCulture, repository.Session_Extension_ConfirmV2_Next_Button, 1.5m));
        Assert.EndsWith("$1.50", string.Format(System.Globalization.CultureInfo.InvariantCulture, repository.Session_Extension_Confirm_Next_Button, 1.5m));
    }

    [Fact]
    public void SessionTransferStatus_ParsesGuidNumberOrName_MissIsNew()
    {
        Assert.Equal(4, SessionTransferStatusGuid.PinMismatch.ToInt());
        Assert.Equal(SessionTransferStatusGuid.PinMismatch, SessionTransferStatusGuid.Parse(SessionTransferStatusGuid.PinMismatch.ToString()));
        Assert.Equal(SessionTransferStatusGuid.Approved, SessionTransferStatusGuid.Parse("1"));
        Assert.Equal(SessionTransferStatusGuid.Rejected, SessionTransferStatusGuid.Parse("REJECTED"));
        // A Guid that matches no status falls back to New.
        Assert.Equal(SessionTransferStatusGuid.New, SessionTransferStatusGuid.Parse(Guid.NewGuid().ToString()));
    }
}

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Droid;
using DorriBex.Mobile.Application.User.Droid.Views;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static DorriBex.Mobile.App.Tests.AppFixture;

namespace DorriBex.Mobile.App.Tests;

// The payment types (the user's cards and the cards held for sites) and the vehicles, from the menu.
[Collection("App")]
public class CardTests(AppFixture app)
{
    /// <summary>
    /// The seed account's one card, which the user's card list shows alone at first and which is
    /// the default again once the added card is removed.
    /// </summary>
    const string SeedCard = "ca4d0000-0000-4000-8000-000000000001";

    /// <summary>The card form filled in as a person types it; the number goes into its four fields.</summary>
    static void CardForm(string name, string[] number, string expiry)
    {
        Type(Resource.Id.creditCardAdd_displayNameInput, name);
        Type(Resource.Id.creditCardAdd_nameOnCardInput, "Sam Driver");
        // The number input holds its four text fields in view order, so the tree walk returns them
        // in the order the parts are given; each field is set directly because Type only reaches
        // the first text field inside a view.
        var fields = Host.Run(() => Tree(View<CreditCardNumberInputView>(Resource.Id.creditCardAdd_cardNumberInput)).OfType<EditText>().ToList());
        for (var i = 0; i < 4; i++) Host.Run(() => fields[i].Text = number[i]);
        Type(Resource.Id.creditCardAdd_expiryInput, expiry);
        Type(Resource.Id.creditCardAdd_cvvInput, "123");
    }

    /// <summary>The card's detail: remove, confirmed; the list is shown again without it.</summary>
    void Remove(string name, int list)
    {
        // Waits until the list screen is shown and holds the name, since it may not be shown or
        // filled yet when this is called; the row picked is the name's position among the rows.
        WaitFor(() => Host.Run(() => View<View>(list) != null && Rows(list, Resource.Id.name_label).Contains(name)), "the card in the list");
        Pick(Array.IndexOf(Rows(list, Resource.Id.name_label), name), list);
        Tap(Resource.Id.removeButton);
        // The confirmation names the card and is titled Confirm; pressing its positive button
        // carries out the removal.
        Assert.StartsWith($"Remove the card {name}", Alert());
        Assert.Equal("Confirm", Host.Dialogs.Last().Title);
        Ok();
        WaitFor(() => Host.Run(() => View<View>(list) != null && !Rows(list, Resource.Id.name_label).Contains(name)), "the list without the card");
    }

    [Fact]
    public void CreditCard_AFieldErrorThenAdded_MadeDefault_AndRemoved()
    {
        // Item 2 of the left drawer leads to the payment types, and the first button there leads
        // to the user's own cards.
        Home();
        Pick(2, Resource.Id.leftDrawer);
        Tap(Resource.Id.payment_type_screen_button);
        const int list = Resource.Id.credit_card_list_screen_recyclerView;
        Assert.Equal(new[] { "Everyday Visa" }, Rows(list, Resource.Id.name_label));

        Tap(Resource.Id.credit_card_list_screen_add_button);
        CardForm("Test card", ["4111", "1111", "1111", "1112"], "12/29"); // fails the check digit
        // The invalid number shows its error under the number input and keeps Next disabled; the
        // form is then filled again with a number that passes the check digit.
        Assert.Equal("CardNumber Invalid", Host.Run(() => View<CreditCardNumberInputView>(Resource.Id.creditCardAdd_cardNumberInput).FindViewById<TextView>(Resource.Id.error_label).Text));
        Assert.False(View<Button>(Resource.Id.creditCardAdd_nextButton).Enabled);
        CardForm("Test card", ["4111", "1111", "1111", "1111"], "12/29");
        Tap(Resource.Id.creditCardAdd_nextButton);
        WaitFor(() => Host.Run(() => View<View>(list) != null && Rows(list, Resource.Id.name_label).Length == 2), "the new card in the list");
        // The last Add request carries only the first and last four digits, and the expiry is sent
        // as the last day of the typed month; Hold is false for the user's own card.
        var sent = app.Calls("V1/CreditCard/Add").Last();
        Assert.Equal(("4111", "1111", "2029-12-31", false), ((string)sent["CardPart1"], (string)sent["CardPart4"], (string)sent["Expiry"], (bool)sent["Hold"]));
        Assert.Equal(new[] { "Available", "InUse" }, Rows(list, Resource.Id.status_label)); // the new card is the one in use
        // The backend's own record of the card, kept so that its Deleted flag can be checked after
        // the removal at the end.
        var added = app.Account().Cards.Single(c => c.DisplayName == "Test card");

        // Row 1 is the new card; activating it from its detail makes it the account's default on
        // the backend.
        Pick(1, list);
        Tap(Resource.Id.activateButton);
        WaitFor(() => app.Account().DefaultCard == added.Guid, "the new default card");
        var repo = app.Repo(); // the reply's states replace the app's own
        // The seed card's stored state becomes Active from the reply, and the open detail's status
        // label reads Active.
        WaitFor(() => repo.CreditCard_Get(new CardGuid(new Guid(SeedCard))).State == CreditCardStateEnum.Active, "the states from the reply");
        Assert.Equal("Active", View<TextView>(Resource.Id.statusLabel).Text);
        // Back leaves the detail for the list, where the removal starts.
        Host.Back();
        Host.WaitIdle();

        Remove("Test card", list);
        // The backend marks the captured record deleted, and the account's default returns to the
        // seed card.
        Assert.True(added.Deleted);
        Assert.Equal(new Guid(SeedCard), app.Account().DefaultCard);
    }

    /// <summary>A card held for sites, added from the site cards' list: its detail.</summary>
    void AddHeldCard(string name)
    {
        Tap(Resource.Id.credit_card_list_screen_add_button);
        CardForm(name, ["5555", "5555", "5555", "4444"], "11/30");
        Tap(Resource.Id.creditCardAdd_nextButton);
        // A held card opens straight into its detail with a Save button, where the list screen
        // follows for the user's own card.
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.saveButton)?.Visibility == ViewStates.Visible), "the held card's detail");
    }

    /// <summary>The site search from the card's detail: the sites near the phone, filtered by the typed text.</summary>
    static void AddSite(string search, string site)
    {
        Tap(Resource.Id.addButton);
        Thread.Sleep(1000); // the location's searches
        Host.WaitIdle();
        // The typed text filters the sites found near the phone; exactly one site must match, and
        // row 0 picks it.
        Type(Resource.Id.creditCardSiteSearch_screen_textbox_search, search);
        const int found = Resource.Id.creditCardSiteSearch_screen_recyclerView;
        WaitFor(() => Rows(found, Resource.Id.name_label).Length > 0, "the sites found");
        Assert.Equal(new[] { site }, Rows(found, Resource.Id.name_label));
        Pick(0, found);
    }

    [Fact]
    public void SiteCard_SaveNeedsASiteOfItsOwn_ThenTheSearchedSiteIsSaved()
    {
        Home();
        Pick(2, Resource.Id.leftDrawer);
        // The second button on the payment types page leads to the cards held for sites, whose Add
        // request carries Hold as true.
        Tap(Resource.Id.payment_type_screen_button_2);
        const int list = Resource.Id.credit_card_list_screen_recyclerView;
        AddHeldCard("Site test card");
        Assert.True((bool)app.Calls("V1/CreditCard/Add").Last()["Hold"]);
        // Saving before any site is attached is refused with an alert, and the detail stays open
        // for a site to be added.
        Tap(Resource.Id.saveButton);
        Assert.StartsWith("There must be at least one site", Alert());
        Ok();

        AddSite("harb", "Harbour Street Car Park");
        Tap(Resource.Id.saveButton);
        WaitFor(() => Host.Run(() => View<View>(list) != null), "the site cards");
        var card = app.Account().Cards.Single(c => c.DisplayName == "Site test card" && !c.Deleted);
        // The backend stores the picked site's guid on the card, and the card's row in the list
        // shows the site's name.
        Assert.Equal(new[] { new Guid("5a1e0000-0000-4000-8000-000000000001") }, card.SiteGuids.Select(g => g.ToGuid()));
        Assert.Equal(new[] { "Harbour Street Car Park" }, Rows(list, Resource.Id.sitenames_label));

        // A second held card given the same site is refused because that site already belongs to
        // the first card; Back returns to the list, where this card itself is already listed and
        // is removed next.
        AddHeldCard("Second site card");
        AddSite("harb", "Harbour Street Car Park");
        Tap(Resource.Id.saveButton);
        Assert.StartsWith("Atleast one site is already associated with another credit card.", Alert());
        Ok();
        Host.Back();
        Host.WaitIdle();

        Remove("Second site card", list);
        Remove("Site test card", list);
        // Deleted is read from the backend record captured before the removals.
        Assert.True(card.Deleted);
    }

    [Fact]
    public void Vehicle_ATakenPlateRefused_ThenAdded_Edited_AndRemoved()
    {
        Home();
        // Item 1 of the left drawer leads to the vehicles list, which holds the seed vehicle
        // alone.
        Pick(1, Resource.Id.leftDrawer);
        Assert.Equal(new[] { "Blue hatchback" }, Rows(Resource.Id.mainTable, Resource.Id.txtPickListValue));

        Tap(Resource.Id.add_button);
        Type(Resource.Id.DisplayNameInput, "Test van");
        // The plate is typed in lower case, and the refusal names it in upper case as the seed
        // vehicle's plate.
        Type(Resource.Id.NumberInput, "abc123");
        Tap(Resource.Id.StateInput);
        // Row 4 of the state dialog is the state the backend then stores as Victoria (VIC).
        Pick(4);
        Tap(Resource.Id.NextButton);
        Assert.Equal("ABC123 is already one of your vehicles.", Alert());
        Ok();
        // Only the plate is typed again; the name and state chosen before stay in the form.
        Type(Resource.Id.NumberInput, "TST987");
        Tap(Resource.Id.NextButton);
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.mainTable) != null) && Rows(Resource.Id.mainTable, Resource.Id.txtPickListValue).Length == 2, "the new vehicle");
        var vehicle = app.Account().Vehicles.Single(v => v.Plate == "TST987");
        Assert.Equal(("Test van", "Victoria (VIC)"), (vehicle.DisplayName, vehicle.State));

        Pick(1, Resource.Id.mainTable);
        // The detail shows the plate followed by the state's short code.
        Assert.Equal("TST987 (VIC)", View<TextView>(Resource.Id.plate_details_text).Text);
        Type(Resource.Id.displayName_input, "Test van 2");
        Tap(Resource.Id.next_button);
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.mainTable) != null) && Rows(Resource.Id.mainTable, Resource.Id.txtPickListValue).Contains("Test van 2"), "the edited vehicle");
        // vehicle is the backend's record, so its DisplayName shows that the edit reached the
        // backend.
        Assert.Equal("Test van 2", vehicle.DisplayName);

        Pick(1, Resource.Id.mainTable);
        // Delete takes effect without an alert, and the list drops back to the seed vehicle alone.
        Tap(Resource.Id.delete_button);
        WaitFor(() => Host.Run(() => View<View>(Resource.Id.mainTable) != null) && Rows(Resource.Id.mainTable, Resource.Id.txtPickListValue).Length == 1, "the list without it");
        Assert.True(vehicle.Deleted);
    }
}

// Part of the app backend stand-in (see Program.cs): the seed file, what the app registered, added,
// changed and started (kept in memory), and the answer to each call.
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Alert;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;
using DorriBex.Common.Mobile.Application.UserLib.Notification;
using DorriBex.Common.Mobile.Application.UserLib.Messages.ParkingValidation;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Base;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Payment.Card;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.Form;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Phone;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Session;
using DorriBex.Common.Mobile.Application.UserLib.Messages.SessionZoned;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Settings;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Site;
using DorriBex.Common.Mobile.Application.UserLib.Messages.User;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Vehicle;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Zone;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;
using DorriBex.Common.TransportLib.Serialization;
using BF = DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormFields;
using BV = DorriBex.Common.Mobile.Application.UserLib.Messages.Booking.UserBookingFormValues;
using PF = DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields;
using PV = DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues;

namespace DorriBex.AppBackend;

/// <summary>The seed file (see backend-seed.example.json): what the backend holds when it starts.</summary>
public class Seed
{
    public string Environment = "";
    public string Currency = "AUD";
    public List<SeedSite> Sites = new();
    public List<SeedZone> Zones = new();
    public List<SeedBookingForm> BookingForms = new();
    public List<SeedPermitForm> PermitForms = new();
    public List<SettingDetail> Settings = new();
    public List<LocalisationDetails> LocStrings = new();
    public List<SeedUser> Users = new();
}

public class SeedSite
{
    public SiteDetails Site = new();
    public bool OffStreet;
    public ImageGuid? MapMarker;
    public string BookingButton = "", BookingInfo = "";
    public List<string> ValidationCodes = new();
    public Dictionary<string, string> DiscountTokens = new();
}

public class SeedZone
{
    public SiteGuid SiteGuid;
    public ZoneDetail Zone = new();
    public decimal RatePerHour;
    /// <summary>Empty: the site's time zone.</summary>
    public string TimeZone = "";
    public int DefaultDuration = 60, MaxDuration = 240;
    /// <summary>The token a zone's QR code or deep link carries (ZoneSearch by token).</summary>
    public string Token = "";
    public List<ZoneButtonDetail> Buttons;
}

public class SeedBookingForm
{
    public string Name = "";
    public decimal Price;
    public UserBookingFormDetails Form = new();
}

public class SeedPermitForm
{
    public string Name = "";
    public decimal Price;
    public int Months = 12;
    public PermitFormDetail Form = new();
}

public class SeedUser
{
    public string Password = "";
    /// <summary>The environment the account belongs to and that environment's API URL (empty: the backend's own).</summary>
    public string Environment = "", EnvironmentUrl = "";
    public UserDetails Details = new();
    public List<VehicleDetails> Vehicles = new();
    public List<CreditCardDetails> Cards = new();
    public List<SessionDetails> Sessions = new();
    public List<BookingSyncDetails> Bookings = new();
    public List<PermitSyncDetails> Permits = new();
    public List<AlertDetails> Alerts = new();
}

/// <summary>A registered user with all that the app sent for it.</summary>
public class Account : SeedUser
{
    public Guid? DefaultCard;
    public string NotificationToken = "";
    public List<string> NotificationReceipts = new();
    public Dictionary<string, string> PhoneInfo = new();
    public Dictionary<Guid, List<BookingFieldValue>> BookingFields = new();
    public Dictionary<Guid, List<PermitFieldValue>> PermitFields = new();
    public HashSet<Guid> PermitRenewCancelled = new();
    public HashSet<string> PreAuthTokens = new();
    public List<string> ControlMessages = new();
}

/// <summary>A priced session or extension waiting for its confirm (and payment).</summary>
public class Provisional
{
    public Guid Guid;
    [JsonIgnore] public Account Account;
    [JsonIgnore] public SeedZone Zone;
    public Guid? Session;
    public Guid Vehicle;
    public string Bay = "", Discount = "";
    public int Minutes;
    public decimal Cost;
    public Instant Start, Finish, Expire;
    public bool Confirmed;
    public string Error;
    public Guid? Result;
}

public class Transfer
{
    public Guid Guid, Session;
    public long From, To;
    public SessionTransferStatusEnum Status;
}

public record Call(DateTime Time, string Path, string User, object Request, object Reply);

/// <summary>
/// The backend's memory. Every change takes the next sync level, so it comes back in the next sync.
/// All members run under a lock on this object (Program takes it for each call).
/// </summary>
public class BackendState
{
    public const int PageSize = 5;
    const string Declined = "The payment was declined by the card issuer.";
    public string Url = "";
    public Seed Seed = new();
    public List<Account> Accounts = new();
    public Dictionary<string, Account> Tokens = new();
    public Dictionary<Guid, Provisional> Provisionals = new();
    public List<Transfer> Transfers = new();
    public Dictionary<Guid, byte[]> Images = new();
    public List<string> Logs = new();
    public List<Call> Calls = new();
    public HashSet<Guid> PayingCards = new();
    public Dictionary<string, Dictionary<string, string>> AnonymousPhoneInfo = new();
    ulong _level;
    readonly IClock _clock = SystemClock.Instance;

    public static BackendState Load(string seedPath)
    {
        var state = new BackendState();
        if (seedPath != null)
            state.Seed = new CustomSerialization().DeserializeObject<Seed>(File.ReadAllText(seedPath));
        foreach (var item in state.Seed.Sites.Select(x => (SyncMessageBase)x.Site).Concat(state.Seed.Settings).Concat(state.Seed.LocStrings))
            item.SyncLevel = ++state._level;
        foreach (var user in state.Seed.Users)
        {
            var account = JsonConvert.DeserializeObject<Account>(JsonConvert.SerializeObject(user, Json), Json);
            foreach (var item in account.Vehicles.Cast<SyncMessageBase>().Concat(account.Cards).Concat(account.Sessions).Concat(account.Bookings).Concat(account.Permits).Concat(account.Alerts))
                item.SyncLevel = ++state._level;
            account.DefaultCard = account.Cards.FirstOrDefault()?.Guid;
            state.Accounts.Add(account);
        }
        return state;
    }

    static readonly JsonSerializerSettings Json = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = CustomSerializationBinder.Instance }
        .ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);

    /// <summary>
    /// Billing: a card is charged only when a test has called this (in-process) for it; every
    /// other charge (other cards, Google Pay) is declined. There is no route or setting for it.
    /// </summary>
    public void SetCardPays(Guid cardGuid, bool pays = true)
    {
        lock (this)
        {
            if (pays) PayingCards.Add(cardGuid);
            else PayingCards.Remove(cardGuid);
        }
    }

    public Account AccountFor(string token) => token != null && Tokens.TryGetValue(token, out var account) ? account : null;

    public T Touch<T>(T item) where T : SyncMessageBase
    {
        item.SyncLevel = ++_level;
        return item;
    }

    static TRes Page<TRes, T>(IEnumerable<T> all, ulong after) where TRes : SyncResponseBase<T>, new() where T : SyncMessageBase
    {
        var items = all.Where(x => x.SyncLevel > after).OrderBy(x => x.SyncLevel).ToList();
        return new TRes { Result = MobileResponseResultEnum.Success, Items = items.Take(PageSize).ToList(), MoreData = items.Count > PageSize };
    }

    static T Ok<T>(T reply) where T : MobileResponseMessageBase
    {
        reply.Result = MobileResponseResultEnum.Success;
        return reply;
    }

    static T Fail<T>(T reply) where T : MobileResponseMessageBase
    {
        reply.Result = MobileResponseResultEnum.Fail;
        return reply;
    }

    // ---- Account and user ----

    Account ByEmail(string email) => Accounts.FirstOrDefault(x => string.Equals(x.Details.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase));

    string NewToken(Account account)
    {
        var token = Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(24));
        Tokens[token] = account;
        return token;
    }

    public UserSignInResponse SignIn(UserSignInRequest request, Account _)
    {
        var account = ByEmail(request.Email);
        if (account == null || account.Password != request.Password)
            return Fail(new UserSignInResponse { ValidationErrors = { ["Password"] = "The email address or password is incorrect." } });
        if (!string.IsNullOrEmpty(request.NotificationToken)) account.NotificationToken = request.NotificationToken;
        // An account of another environment is answered with that environment and its URL.
        var (environment, url) = string.IsNullOrEmpty(account.Environment) || account.Environment == Seed.Environment ? (Seed.Environment, Url) : (account.Environment, account.EnvironmentUrl);
        return Ok(new UserSignInResponse
        {
            Token = NewToken(account), UserDetails = account.Details, Environment = environment,
            ApiServiceUrl = url, DiagnosticLogUrl = url, EventLogUrl = url, DetectionLogUrl = url, DataLogUrl = url, SiteInfoUrl = url,
        });
    }

    public UserPasswordResetResponse PasswordReset(UserPasswordResetRequest request, Account _)
    {
        if (string.IsNullOrWhiteSpace(request.Email) || !request.Email.Contains('@'))
            return Fail(new UserPasswordResetResponse { ValidationErrors = { ["Email"] = "Enter a valid email address." } });
        // The same answer whether or not the address is known, as a real service would give.
        Program.Log(ByEmail(request.Email) == null ? $"password reset for unknown {request.Email}" : $"password reset mail to {request.Email}");
        return Ok(new UserPasswordResetResponse { Message = "If the address is registered, an email with a reset link is on its way." });
    }

    public UserRegisterCheckResponse RegisterCheck(UserRegisterCheckRequest request, Account _)
    {
        var error = string.IsNullOrWhiteSpace(request.Email) || !request.Email.Contains('@') ? "Enter a valid email address."
            : ByEmail(request.Email) != null ? "This email address is already registered." : "";
        return Ok(new UserRegisterCheckResponse { Valid = error == "", Error = error });
    }

    public UserRegisterResponse Register(UserRegisterRequest request, Account _)
    {
        var reply = new UserRegisterResponse();
        if (string.IsNullOrWhiteSpace(request.Email) || !request.Email.Contains('@')) reply.ValidationErrors["Email"] = "Enter a valid email address.";
        else if (ByEmail(request.Email) != null) reply.ValidationErrors["Email"] = "This email address is already registered.";
        if ((request.Password ?? "").Length < 6) reply.ValidationErrors["Password"] = "The password needs at least 6 characters.";
        if (string.IsNullOrWhiteSpace(request.GivenName)) reply.ValidationErrors["GivenName"] = "Enter your given name.";
        if (string.IsNullOrWhiteSpace(request.Surname)) reply.ValidationErrors["Surname"] = "Enter your surname.";
        if (reply.ValidationErrors.Count > 0) return Fail(reply);
        var account = new Account
        {
            Password = request.Password, NotificationToken = request.NotificationToken ?? "",
            Details = new UserDetails
            {
                DorriBexId = Accounts.Select(x => x.Details.DorriBexId).DefaultIfEmpty(1000).Max() + 1,
                UserGuid = new UserGuid(Guid.NewGuid()), Email = request.Email.Trim(), GivenName = request.GivenName, Surname = request.Surname,
                Address1 = request.Address1, Address2 = request.Address2, PostCode = request.PostCode, State = request.State, Mobile = request.PhoneNumber,
                DateOfBirth = request.DateOfBirth, Age = request.Age, Country = new DorriBex.CommonLib.Enumerations.CountryGuid(request.Country),
                Salutation = new DorriBex.CommonLib.Enumerations.SalutationGuid(request.Salutation), OnStreet = true,
                RegistrationState = UserRegistrationStateEnum.Registered,
            },
        };
        Accounts.Add(account);
        Program.Log($"registered {account.Details.Email} as DorriBexId {account.Details.DorriBexId}");
        return Ok(new UserRegisterResponse { Token = NewToken(account), UserDetails = account.Details });
    }

    public UserDetailsResponse DetailsFetch(UserDetailsRequest request, Account account) => Ok(new UserDetailsResponse { UserDetails = account.Details });

    public UserDetailsChangeResponse DetailsChange(UserDetailsChangeRequest request, Account account)
    {
        var reply = new UserDetailsChangeResponse { Token = request.Token };
        if (string.IsNullOrWhiteSpace(request.GivenName)) reply.ValidationErrors["GivenName"] = "Enter your given name.";
        if (string.IsNullOrWhiteSpace(request.Surname)) reply.ValidationErrors["Surname"] = "Enter your surname.";
        if (reply.ValidationErrors.Count > 0) return Fail(reply);
        var d = account.Details;
        (d.GivenName, d.Surname, d.Address1, d.Address2, d.PostCode, d.State, d.Mobile) =
            (request.GivenName, request.Surname, request.Address1, request.Address2, request.PostCode, request.State, request.Mobile);
        d.Country = new DorriBex.CommonLib.Enumerations.CountryGuid(request.Country);
        d.Salutation = new DorriBex.CommonLib.Enumerations.SalutationGuid(request.Salutation);
        d.DateOfBirth = request.DateOfBirth;
        d.Age = Period.Between(request.DateOfBirth, Today("UTC"), PeriodUnits.Years).Years;
        d.DetectionState = request.DetectionState;
        reply.UserDetails = d;
        return Ok(reply);
    }

    public UserPasswordChangeResponse PasswordChange(UserPasswordChangeRequest request, Account account)
    {
        var reply = new UserPasswordChangeResponse { Token = request.Token };
        if (request.PasswordOld != account.Password) reply.ValidationErrors["PasswordOld"] = "The current password is incorrect.";
        if ((request.PasswordNew ?? "").Length < 6) reply.ValidationErrors["PasswordNew"] = "The password needs at least 6 characters.";
        if (reply.ValidationErrors.Count > 0) return Fail(reply);
        account.Password = request.PasswordNew;
        return Ok(reply);
    }

    public UserEmailChangeResponse EmailChange(UserEmailChangeRequest request, Account account)
    {
        var reply = new UserEmailChangeResponse { Token = request.Token };
        var other = ByEmail(request.EmailNew);
        if (string.IsNullOrWhiteSpace(request.EmailNew) || !request.EmailNew.Contains('@')) reply.ValidationErrors["EmailNew"] = "Enter a valid email address.";
        else if (other != null && other != account) reply.ValidationErrors["EmailNew"] = "This email address is already registered.";
        if (reply.ValidationErrors.Count > 0) return Fail(reply);
        account.Details.Email = request.EmailNew.Trim();
        return Ok(reply);
    }

    public UserDeleteResponse Delete(UserDeleteRequest request, Account account)
    {
        Accounts.Remove(account);
        foreach (var token in Tokens.Where(x => x.Value == account).Select(x => x.Key).ToList()) Tokens.Remove(token);
        Program.Log($"deleted {account.Details.Email}");
        return Ok(new UserDeleteResponse { Message = "Your account has been deleted." });
    }

    public UserTermsAcceptedResponse TermsAccepted(UserTermsAcceptedRequest request, Account account)
    {
        account.Details.TermsAccepted = true;
        return Ok(new UserTermsAcceptedResponse { UserDetails = account.Details });
    }

    public UserDetectionChangedResponse DetectionChanged(UserDetectionChangedRequest request, Account account)
    {
        account.Details.DetectionState = account.Details.DesiredDetectionState = request.DetectionState;
        return Ok(new UserDetectionChangedResponse());
    }

    // ---- Vehicles ----

    VehicleDetails Vehicle(Account account, Guid guid) => account.Vehicles.FirstOrDefault(x => x.Guid == guid && !x.Deleted);

    public VehicleAddResponse VehicleAdd(VehicleAddRequest request, Account account)
    {
        var plate = (request.Plate ?? "").Trim().ToUpperInvariant();
        if (plate == "") return Fail(new VehicleAddResponse { ErrorMessage = "Enter the vehicle's plate." });
        if (account.Vehicles.Any(x => !x.Deleted && x.Plate == plate)) return Fail(new VehicleAddResponse { ErrorMessage = $"{plate} is already one of your vehicles." });
        var vehicle = Touch(new VehicleDetails
        {
            Guid = Guid.NewGuid(), Plate = plate, Country = request.Country, State = request.State, Type = request.Type,
            Lpr = request.Lpr ?? false, DisplayName = request.DisplayName, ExpireDateLocal = request.ExpireDateLocal,
        });
        account.Vehicles.Add(vehicle);
        return Ok(new VehicleAddResponse { Item = vehicle });
    }

    public VehicleEditResponse VehicleEdit(VehicleEditRequest request, Account account)
    {
        var vehicle = Vehicle(account, request.Guid.ToGuid());
        if (vehicle == null) return Fail(new VehicleEditResponse { ErrorMessage = "This vehicle is not one of yours." });
        (vehicle.Type, vehicle.DisplayName, vehicle.ExpireDateLocal) = (request.Type, request.DisplayName, request.ExpireDateLocal);
        vehicle.Lpr = request.Lpr ?? vehicle.Lpr;
        return Ok(new VehicleEditResponse { Item = Touch(vehicle) });
    }

    public VehicleRemoveResponse VehicleRemove(VehicleRemoveRequest request, Account account)
    {
        var vehicle = Vehicle(account, request.Guid.ToGuid());
        if (vehicle == null) return Fail(new VehicleRemoveResponse { ErrorMessage = "This vehicle is not one of yours." });
        Touch(vehicle).Deleted = true;
        return Ok(new VehicleRemoveResponse());
    }

    public VehicleSyncResponse VehicleSync(VehicleSyncRequest request, Account account) => Page<VehicleSyncResponse, VehicleDetails>(account.Vehicles, request.SyncLevel);

    // ---- Credit cards ----

    List<CreditCardDetails> Cards(Account account) => account.Cards.Where(x => !x.Deleted).ToList();

    public CreditCardCredentialsResponse CardCredentials(CreditCardCredentialsRequest request, Account account)
    {
        var token = Guid.NewGuid().ToString("N");
        account.PreAuthTokens.Add(token);
        return Ok(new CreditCardCredentialsResponse { PreAuth_Token = token, Url = $"{Url}/V1/CreditCard/Add?preauth={token}" });
    }

    /// <summary>The card-add URL handed out by CardCredentials; the pre-auth token must be one of the user's.</summary>
    public CreditCardAddResponse CardAdd(CreditCardAddRequest request, Account account, string preAuth)
    {
        if (preAuth == null || !account.PreAuthTokens.Remove(preAuth)) return Fail(new CreditCardAddResponse { ErrorMessage = "The card form has expired, please start again." });
        var number = string.Concat(request.CardPart1, request.CardPart2, request.CardPart3, request.CardPart4).Replace(" ", "");
        var error = number.Length < 13 || number.Length > 19 || !number.All(char.IsDigit) ? "The card number is not valid."
            : request.Expiry < Today("UTC").With(DateAdjusters.StartOfMonth) ? "The card has expired."
            : request.Cvc == null || request.Cvc.Length < 3 || !request.Cvc.All(char.IsDigit) ? "The security code is not valid." : null;
        if (error != null) return Fail(new CreditCardAddResponse { ErrorMessage = error });
        var masked = "•••• •••• •••• " + number[^4..];
        var card = Touch(new CreditCardDetails
        {
            Guid = Guid.NewGuid(), DisplayName = string.IsNullOrWhiteSpace(request.DisplayName) ? request.NameOnCard : request.DisplayName,
            Number = masked, State = CreditCardStateEnum.Active, Expiry = request.Expiry.AtMidnight(), IsSite = request.Hold,
        });
        account.Cards.Add(card);
        account.DefaultCard ??= card.Guid;
        return Ok(new CreditCardAddResponse { CardGuid = new CardGuid(card.Guid), Expiry = request.Expiry, DisplayName = card.DisplayName, CardNumberMasked = masked });
    }

    public CreditCardRemoveResponse CardRemove(CreditCardRemoveRequest request, Account account)
    {
        var card = Cards(account).FirstOrDefault(x => x.Guid == request.Guid.ToGuid());
        if (card == null) return Fail(new CreditCardRemoveResponse { ErrorMessage = "This card is not one of yours.", CreditCardDetails = Cards(account) });
        if (request.SupportsConfirm == true && !request.IsConfirm)
            return Ok(new CreditCardRemoveResponse { ConfirmationMessage = $"Remove the card {card.DisplayName} ({card.Number})?", CreditCardDetails = Cards(account) });
        Touch(card).Deleted = true;
        if (account.DefaultCard == card.Guid) account.DefaultCard = Cards(account).FirstOrDefault()?.Guid;
        return Ok(new CreditCardRemoveResponse { CreditCardDetails = Cards(account).Append(card).ToList() }); // the removed card as Deleted
    }

    public CreditCardDefaultResponse CardDefault(CreditCardDefaultRequest request, Account account)
    {
        var card = Cards(account).FirstOrDefault(x => x.Guid == request.Guid.ToGuid());
        if (card == null) return Fail(new CreditCardDefaultResponse { ErrorMessage = "This card is not one of yours.", CreditCardDetails = Cards(account) });
        account.DefaultCard = card.Guid;
        Touch(card);
        return Ok(new CreditCardDefaultResponse { CreditCardDetails = Cards(account) });
    }

    public SiteCreditCardUpdateResponse CardSiteUpdate(SiteCreditCardUpdateRequest request, Account account)
    {
        var card = Cards(account).FirstOrDefault(x => x.Guid == request.Guid.ToGuid());
        if (card == null) return Fail(new SiteCreditCardUpdateResponse { ErrorMessage = "This card is not one of yours.", CreditCardDetails = Cards(account) });
        card.SiteGuids = request.SiteGuids.ToList();
        card.IsSite = card.SiteGuids.Count > 0;
        Touch(card);
        return Ok(new SiteCreditCardUpdateResponse { CreditCardDetails = Cards(account) });
    }

    public CreditCardSyncResponse CardSync(CreditCardSyncRequest request, Account account) => Page<CreditCardSyncResponse, CreditCardDetails>(account.Cards, request.SyncLevel);

    /// <summary>
    /// Billing: the card named by the token (or the default card) is charged only if a test set it
    /// to pay; anything else is declined. Returns the error text, or null when paid.
    /// </summary>
    string Charge(Account account, PaymentTokenBase token, decimal amount, string what)
    {
        if (amount <= 0) return null;
        var cardGuid = token is CardPaymentToken card ? card.CardGuid.ToGuid() : token == null ? account.DefaultCard : null;
        var paid = cardGuid != null && Cards(account).Any(x => x.Guid == cardGuid) && PayingCards.Contains(cardGuid.Value);
        Program.Log($"{account.Details.Email}: charge {amount:0.00} for {what} with {token?.GetType().Name ?? "default card"} {cardGuid}: {(paid ? "paid" : "declined")}");
        return paid ? null : Declined;
    }

    // ---- Sites and zones ----

    SeedSite Site(Guid guid) => Seed.Sites.FirstOrDefault(x => x.Site.Guid == guid);
    IEnumerable<SeedZone> ZonesOf(Guid site) => Seed.Zones.Where(x => x.SiteGuid.ToGuid() == site);
    SeedZone Zone(Guid guid) => Seed.Zones.FirstOrDefault(x => x.Zone.Guid.ToGuid() == guid);
    DateTimeZone TimeZoneOf(SeedZone zone) => DateTimeZoneProviders.Tzdb.GetZoneOrNull(string.IsNullOrEmpty(zone.TimeZone) ? Site(zone.SiteGuid.ToGuid())?.Site.TimeZone ?? "" : zone.TimeZone) ?? DateTimeZone.Utc;
    LocalDate Today(string tz) => _clock.GetCurrentInstant().InZone(DateTimeZoneProviders.Tzdb.GetZoneOrNull(tz) ?? DateTimeZone.Utc).Date;

    static double Km(double lat1, double lon1, double lat2, double lon2)
    {
        double r(double d) => d * Math.PI / 180;
        var a = Math.Pow(Math.Sin(r(lat2 - lat1) / 2), 2) + Math.Cos(r(lat1)) * Math.Cos(r(lat2)) * Math.Pow(Math.Sin(r(lon2 - lon1) / 2), 2);
        return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
    }

    ZoneDetail ZoneReply(SeedZone zone, double lat, double lon)
    {
        var site = Site(zone.SiteGuid.ToGuid())?.Site ?? new SiteDetails();
        var z = JsonConvert.DeserializeObject<ZoneDetail>(JsonConvert.SerializeObject(zone.Zone, Json), Json);
        (z.SiteName, z.SiteLat, z.SiteLon, z.SiteThumbnail) = (site.Name, (double)site.Lat, (double)site.Lon, site.ImageThumbnailGuid);
        z.DistanceKm = lat == 0 && lon == 0 ? 0 : Math.Round(Km(lat, lon, z.SiteLat, z.SiteLon), 2);
        return z;
    }

    public ZoneMapResponse ZoneMap(ZoneMapRequest request, Account _) =>
        Ok(new ZoneMapResponse { Zones = Seed.Zones.Select(x => ZoneReply(x, request.Lat, request.Lon)).Where(x => x.DistanceKm <= 50).OrderBy(x => x.DistanceKm).ToList() });

    public ZoneSearchResponse ZoneSearch(ZoneSearchRequest request, Account _)
    {
        var zones = !string.IsNullOrEmpty(request.ZoneToken) ? Seed.Zones.Where(x => x.Token != "" && x.Token == request.ZoneToken)
            : Seed.Zones.Where(x => string.Equals(x.Zone.ZoneId, request.ZoneId?.Trim(), StringComparison.OrdinalIgnoreCase));
        return Ok(new ZoneSearchResponse { Zones = zones.Select(x => ZoneReply(x, request.Lat, request.Lon)).OrderBy(x => x.DistanceKm).ToList() });
    }

    public ZoneInfoResponse ZoneInfo(ZoneInfoRequest request, Account account)
    {
        // A null typed guid in the app's JSON reads back as Empty (017's GuidTypedJsonConverter).
        var zoneGuid = request.ZoneGuid?.ToGuid() is Guid z && z != Guid.Empty ? z : account?.Sessions.FirstOrDefault(x => x.Guid == request.SessionGuid?.ToGuid())?.ZoneGuid.ToGuid();
        var zone = zoneGuid == null ? null : Zone(zoneGuid.Value);
        if (zone == null) return Fail(new ZoneInfoResponse());
        var buttons = zone.Buttons ?? new[] { 30, 60, 120, 240 }.Where(x => x <= zone.MaxDuration)
            .Select(x => new ZoneButtonDetail { Title = x < 60 ? $"{x} min" : $"{x / 60} h", Duration = x }).ToList();
        return Ok(new ZoneInfoResponse { Buttons = buttons, DefaultDuration = zone.DefaultDuration, DefaultHours = true, DefaultMinutes = true, DefaultButton = 0 });
    }

    SiteSearchDetails SiteSearchReply(SeedSite s) => new SiteSearchDetails
    {
        Guid = new SiteGuid(s.Site.Guid), Name = s.Site.Name, Address = s.Site.Address, ImageThumbnailGuid = s.Site.ImageThumbnailGuid, Lat = s.Site.Lat, Lon = s.Site.Lon,
        InView = true, HasBooking = HasBooking(s), HasPermit = Seed.PermitForms.Any(f => f.Form.SiteGuid.ToGuid() == s.Site.Guid),
        HasOnStreet = ZonesOf(s.Site.Guid).Any(), HasOffStreet = s.OffStreet, SiteMapMarker = s.MapMarker,
    };

    bool HasBooking(SeedSite s) => s.Site.HasBookings && Seed.BookingForms.Any(f => f.Form.SiteGuid.ToGuid() == s.Site.Guid);

    IEnumerable<SeedSite> Near(decimal lat, decimal lon) => Seed.Sites.OrderBy(x => Km((double)lat, (double)lon, (double)x.Site.Lat, (double)x.Site.Lon));

    public SiteSearchResponse SiteSearch(SiteSearchRequest request, Account _) => Ok(new SiteSearchResponse
    {
        Items = Near(request.Lat, request.Lon).Select(SiteSearchReply)
            .Where(x => request.BookingOnly ? x.HasBooking : (request.IncludeOnStreet && x.HasOnStreet) || (request.IncludeOffStreet && x.HasOffStreet) || x.HasBooking).ToList()
    });

    public SiteSearchV2Response SiteSearchV2(SiteSearchV2Request request, Account _)
    {
        var type = request.Type.ToEnum();
        return Ok(new SiteSearchV2Response
        {
            Items = Near(request.Lat, request.Lon).Select(SiteSearchReply).Where(x => type switch
            {
                SiteSearchTypeEnum.OffStreet => x.HasOffStreet, SiteSearchTypeEnum.OnStreet => x.HasOnStreet,
                SiteSearchTypeEnum.Booking => x.HasBooking, SiteSearchTypeEnum.Permit => x.HasPermit, _ => true,
            }).ToList()
        });
    }

    public SiteInfoResponse SiteInfo(SiteInfoRequest request, Account _)
    {
        var s = Site(request.SiteGuid.ToGuid());
        if (s == null) return Fail(new SiteInfoResponse());
        var permits = Seed.PermitForms.Where(f => f.Form.SiteGuid.ToGuid() == s.Site.Guid).ToDictionary(f => f.Form.PermitFormGuid, f => f.Name);
        return Ok(new SiteInfoResponse
        {
            Item = new SiteInfoDetails
            {
                Guid = new SiteGuid(s.Site.Guid), Name = s.Site.Name, Address = s.Site.Address, ImageGuid = s.Site.ImageGuid,
                HasBooking = HasBooking(s), BookingButton = s.BookingButton, BookingInfo = s.BookingInfo, HasOffStreet = s.OffStreet,
                HasOnStreet = ZonesOf(s.Site.Guid).Any(), HasPermits = permits.Count > 0, Permits = permits,
                Zones = ZonesOf(s.Site.Guid).Select(z => new SiteZoneInfoDetails { Guid = z.Zone.Guid, Name = z.Zone.Name, Id = z.Zone.ZoneId, HasBays = z.Zone.HasBays, Discount = z.Zone.Discount, HasZoneInfo = z.Zone.HasZoneInfo }).ToList(),
            }
        });
    }

    public SiteSyncResponse SiteSync(SiteSyncRequest request, Account _) => Page<SiteSyncResponse, SiteDetails>(Seed.Sites.Select(x => x.Site), request.SyncLevel);
    public SettingSyncResponse SettingSync(SettingSyncRequest request, Account _) => Page<SettingSyncResponse, SettingDetail>(Seed.Settings, request.SyncLevel);
    public LocalisationSyncResponse LocalisationSync(LocalisationSyncRequest request, Account _) => Page<LocalisationSyncResponse, LocalisationDetails>(Seed.LocStrings, request.SyncLevel);

    // ---- On-street sessions ----

    SessionDetails Session(Account account, Guid? guid) => account.Sessions.FirstOrDefault(x => x.Guid == guid && !x.Deleted);

    PaymentDetails PaymentFor(Account account, decimal cost) => new PaymentDetails
    {
        TotalCost = cost,
        PaymentTypes = Cards(account).Where(x => x.State == CreditCardStateEnum.Active)
            .Select(x => (PaymentTypeBase)new CardPaymentType { Guid = new CardGuid(x.Guid), Expiry = x.Expiry.Date, DisplayName = x.DisplayName, Number = x.Number }).ToList(),
    };

    Provisional Price(Account account, SeedZone zone, int minutes, Instant start)
    {
        var p = new Provisional
        {
            Guid = Guid.NewGuid(), Account = account, Zone = zone, Minutes = minutes, Start = start, Finish = start.Plus(Duration.FromMinutes(minutes)),
            Cost = Math.Round(zone.RatePerHour * minutes / 60m, 2), Expire = _clock.GetCurrentInstant().Plus(Duration.FromMinutes(5)),
        };
        Provisionals[p.Guid] = p;
        return p;
    }

    List<SessionRateMessage> Rates(SeedZone zone) => new() { new SessionRateMessage { Text = "Per hour", Amount = zone.RatePerHour.ToString("0.00") } };

    public SessionZonedProvisionalResponse SessionProvisional(SessionZonedProvisionalRequest request, Account account)
    {
        var zone = request.ZoneGuid == null ? null : Zone(request.ZoneGuid.Value.ToGuid());
        var vehicle = Vehicle(account, request.VehicleGuid.ToGuid());
        var reply = new SessionZonedProvisionalResponse { GenericError = zone == null ? "This zone is not known." : vehicle == null ? "Choose one of your vehicles." : "" };
        if (zone != null && zone.Zone.HasBays && string.IsNullOrWhiteSpace(request.BayNumber)) reply.BayError = "Enter the bay number.";
        if (zone != null && (request.DurationInMinutes <= 0 || request.DurationInMinutes > zone.MaxDuration)) reply.DurationError = $"Park for 1 to {zone.MaxDuration} minutes here.";
        if (reply.GenericError != "" || reply.BayError != "" || reply.DurationError != "") return Ok(reply);
        var p = Price(account, zone, request.DurationInMinutes, _clock.GetCurrentInstant());
        (p.Vehicle, p.Bay, p.Discount) = (vehicle.Guid, request.BayNumber ?? "", request.Discount ?? "");
        var tz = TimeZoneOf(zone);
        return Ok(new SessionZonedProvisionalResponse
        {
            GenericError = "", TariffName = zone.Zone.Name, ZoneDetails = $"{zone.Zone.ZoneId} {zone.Zone.Name}", TariffGuid = new TariffGuid(zone.Zone.Guid.ToGuid()),
            SessionProvisionalGuid = new SessionProvisionalGuid(p.Guid), ExpireInstant = p.Expire, StartInstant = p.Start, FinishInstant = p.Finish,
            StartDateTime = p.Start.InZone(tz).LocalDateTime, FinishDateTime = p.Finish.InZone(tz).LocalDateTime, PaymentDetails = PaymentFor(account, p.Cost), Rates = Rates(zone),
        });
    }

    Provisional Confirm(Account account, Guid guid, PaymentTokenBase token, out bool expired)
    {
        Provisionals.TryGetValue(guid, out var p);
        expired = p == null || p.Account != account || p.Expire < _clock.GetCurrentInstant();
        if (expired || p.Confirmed) return p;
        p.Confirmed = true;
        p.Error = Charge(account, token, p.Cost, p.Session == null ? "a session" : "an extension");
        if (p.Error != null) return p;
        var tz = TimeZoneOf(p.Zone);
        var paid = new SessionEventDetails { Type = p.Session == null ? SessionEndUserEventTypeEnum.Payment : SessionEndUserEventTypeEnum.Extension, Instant = _clock.GetCurrentInstant(), DateTime = _clock.GetCurrentInstant().InZone(tz).LocalDateTime, Value = p.Cost, Details = $"{p.Minutes} min" };
        if (p.Session is Guid extended)
        {
            var s = Session(account, extended);
            s.EndTimeUTC = p.Finish;
            s.EndTimeLocal = p.Finish.InZone(tz).LocalDateTime;
            s.Amount += p.Cost;
            s.PayerAmountGross += p.Cost;
            s.EventDetails.Add(paid);
            p.Result = Touch(s).Guid;
            return p;
        }
        var site = Site(p.Zone.SiteGuid.ToGuid())?.Site ?? new SiteDetails();
        var vehicle = Vehicle(account, p.Vehicle);
        var session = Touch(new SessionDetails
        {
            Guid = Guid.NewGuid(), LocationAddress = site.Address, Location = p.Zone.Zone.Name + (p.Bay != "" ? $", bay {p.Bay}" : ""), SiteGuid = new SiteGuid(site.Guid), ZoneGuid = p.Zone.Zone.Guid,
            StartTimeUTC = p.Start, StartTimeLocal = p.Start.InZone(tz).LocalDateTime, EndTimeUTC = p.Finish, EndTimeLocal = p.Finish.InZone(tz).LocalDateTime,
            Amount = p.Cost, PayerAmountGross = p.Cost, Currency = Seed.Currency, IsOnStreet = true, Vehicle = vehicle?.Plate ?? "", VehicleGuid = new VehicleGuid(p.Vehicle),
            CanExtend = true, CanParkAgain = true, EventDetails = { paid }, DiscountCalcText = "", DiscountName = p.Discount,
        });
        account.Sessions.Add(session);
        p.Result = session.Guid;
        return p;
    }

    public SessionZonedProvisionalConfirmResponse SessionConfirm(SessionZonedProvisionalConfirmRequest request, Account account)
    {
        Confirm(account, request.SessionProvisionalGuid.ToGuid(), request.PaymentToken, out var expired);
        return Ok(new SessionZonedProvisionalConfirmResponse { Expired = expired, TimeoutMS = 10000, PollIntervalMS = 500 });
    }

    Provisional Polled(Account account, Guid guid) => Provisionals.TryGetValue(guid, out var p) && p.Account == account && p.Confirmed ? p : null;

    public SessionZonedProvisionalPollResponse SessionPoll(SessionZonedProvisionalPollRequest request, Account account)
    {
        var p = Polled(account, request.SessionProvisionalGuid.ToGuid());
        return Ok(new SessionZonedProvisionalPollResponse
        {
            GenericError = p?.Error ?? "", SessionGuid = p?.Result == null ? (SessionGuid?)null : new SessionGuid(p.Result.Value), Session = p?.Result == null ? null : Session(account, p.Result),
        });
    }

    public SessionZonedExtensionResponse SessionExtension(SessionZonedExtensionRequest request, Account account)
    {
        var s = Session(account, request.SessionGuid.ToGuid());
        var zone = s == null ? null : Zone(s.ZoneGuid.ToGuid());
        var now = _clock.GetCurrentInstant();
        if (zone == null || s.EndTimeUTC < now) return Ok(new SessionZonedExtensionResponse { GenericError = "This session can no longer be extended." });
        var total = (s.EndTimeUTC.Value - s.StartTimeUTC).TotalMinutes + request.ExtensionDurationInMinutes;
        if (request.ExtensionDurationInMinutes <= 0 || total > zone.MaxDuration)
            return Ok(new SessionZonedExtensionResponse { GenericError = "", DurationError = $"A session here lasts at most {zone.MaxDuration} minutes." });
        var p = Price(account, zone, request.ExtensionDurationInMinutes, s.EndTimeUTC.Value);
        (p.Session, p.Vehicle) = (s.Guid, s.VehicleGuid.ToGuid());
        var tz = TimeZoneOf(zone);
        return Ok(new SessionZonedExtensionResponse
        {
            GenericError = "", DurationInMinutes = p.Minutes, TotalCost = p.Cost, SessionExtensionGuid = new SessionExtensionGuid(p.Guid), ExpireInstant = p.Expire,
            StartInstant = s.StartTimeUTC, StartDateTime = s.StartTimeLocal, FinishInstant = p.Finish, FinishDateTime = p.Finish.InZone(tz).LocalDateTime,
            NewFinishTime = p.Finish.InZone(tz).LocalDateTime, PaymentDetails = PaymentFor(account, p.Cost), Rates = Rates(zone),
        });
    }

    public SessionZonedExtensionConfirmResponse ExtensionConfirm(SessionZonedExtensionConfirmRequest request, Account account)
    {
        Confirm(account, request.SessionExtensionGuid.ToGuid(), request.PaymentToken, out var expired);
        return Ok(new SessionZonedExtensionConfirmResponse { Expired = expired, TimeoutMS = 10000, PollIntervalMS = 500 });
    }

    public SessionZonedExtensionPollResponse ExtensionPoll(SessionZonedExtensionPollRequest request, Account account)
    {
        var p = Polled(account, request.SessionExtensionGuid.ToGuid());
        return Ok(new SessionZonedExtensionPollResponse
        {
            GenericError = p?.Error ?? "", SessionGuid = p?.Result == null ? (SessionGuid?)null : new SessionGuid(p.Result.Value), Session = p?.Result == null ? null : Session(account, p.Result),
        });
    }

    public SessionAttachVehicleResponse AttachVehicle(SessionAttachVehicleRequest request, Account account)
    {
        var s = Session(account, request.SessionGuid.ToGuid());
        var vehicle = Vehicle(account, request.VehicleGuid.ToGuid());
        if (s == null || vehicle == null) return Fail(new SessionAttachVehicleResponse { ErrorMessage = s == null ? "This session is not one of yours." : "This vehicle is not one of yours." });
        (s.VehicleGuid, s.Vehicle, s.RequireVehicle) = (new VehicleGuid(vehicle.Guid), vehicle.Plate, false);
        s.EventDetails.Add(new SessionEventDetails { Type = SessionEndUserEventTypeEnum.Vehicle, Instant = _clock.GetCurrentInstant(), DateTime = _clock.GetCurrentInstant().InUtc().LocalDateTime, Details = vehicle.Plate });
        Touch(s);
        return Ok(new SessionAttachVehicleResponse { Message = $"{vehicle.Plate} is now attached to this session.", Vehicle = vehicle.Plate });
    }

    public SessionPaymentRetryResponse PaymentRetry(SessionPaymentRetryRequest request, Account account)
    {
        var s = Session(account, request.SessionGuid.ToGuid());
        if (s == null) return Fail(new SessionPaymentRetryResponse { Error = true, Message = "This session is not one of yours." });
        if (!s.PaymentInvalid) return Ok(new SessionPaymentRetryResponse { Message = "This session is already paid." });
        var error = Charge(account, null, s.Amount, "a payment retry");
        if (error != null) return Ok(new SessionPaymentRetryResponse { Error = true, Message = error });
        s.PaymentInvalid = false;
        Touch(s);
        return Ok(new SessionPaymentRetryResponse { Message = "The session is now paid." });
    }

    public SessionResendReceiptResponse ResendReceipt(SessionResendReceiptRequest request, Account account) =>
        Session(account, request.SessionGuid.ToGuid()) == null ? Fail(new SessionResendReceiptResponse { Message = "This session is not one of yours." })
            : Ok(new SessionResendReceiptResponse { Message = $"The receipt is on its way to {account.Details.Email}." });

    public SessionSyncResponse SessionSync(SessionSyncRequest request, Account account) => Page<SessionSyncResponse, SessionDetails>(account.Sessions, request.SyncLevel);

    public ParkingValidationResponse Validate(ParkingValidationRequest request, Account account)
    {
        var site = Seed.Sites.FirstOrDefault(x => x.ValidationCodes.Contains(request.ValidationData));
        if (site == null) return Ok(new ParkingValidationResponse { Message = "This code is not recognised." });
        var s = Session(account, request.SessionGuid?.ToGuid());
        if (s != null)
        {
            s.EventDetails.Add(new SessionEventDetails { Type = SessionEndUserEventTypeEnum.Validation, Instant = _clock.GetCurrentInstant(), DateTime = _clock.GetCurrentInstant().InUtc().LocalDateTime, Details = request.ValidationData });
            Touch(s);
        }
        return Ok(new ParkingValidationResponse { Success = true, SiteName = site.Site.Name, SiteGuid = new SiteGuid(site.Site.Guid), Name = request.ValidationData, Message = $"Your parking at {site.Site.Name} is validated." });
    }

    public SessionTransferResponse TransferInitiate(SessionTransferRequest request, Account account)
    {
        var s = Session(account, request.SessionId.ToGuid());
        var to = Accounts.FirstOrDefault(x => x.Details.DorriBexId == request.RecipientDorriBexId);
        var error = s == null ? "This session is not one of yours." : to == null || to == account ? "There is no other user with this DorriBex id."
            : s.EndTimeUTC < _clock.GetCurrentInstant() ? "This session has ended." : null;
        if (error != null) return Ok(new SessionTransferResponse { Message = error });
        var transfer = new Transfer { Guid = Guid.NewGuid(), Session = s.Guid, From = account.Details.DorriBexId, To = to.Details.DorriBexId, Status = SessionTransferStatusEnum.New };
        Transfers.Add(transfer);
        Program.Log($"session transfer {transfer.Guid}: {transfer.From} -> {transfer.To}");
        QueueControlMessage(to.Details.Email, new SessionTransferInitiatedNotification
        {
            UserGuid = to.Details.UserGuid, Environment = Seed.Environment, SessionTransferGuid = transfer.Guid, Message = $"{account.Details.GivenName} offers you the session at {s.Location}.",
            Options = { [SessionTransferStatusGuid.Approved.ToGuid()] = "Accept", [SessionTransferStatusGuid.Rejected.ToGuid()] = "Decline" },
        });
        return Ok(new SessionTransferResponse { Success = true, Message = $"The session was offered to {to.Details.GivenName}." });
    }

    public SessionTransferProcessResponse TransferProcess(SessionTransferProcessRequest request, Account account)
    {
        var t = Transfers.FirstOrDefault(x => x.Guid == request.SessionTransferGuid && x.To == account.Details.DorriBexId && x.Status == SessionTransferStatusEnum.New);
        var from = t == null ? null : Accounts.FirstOrDefault(x => x.Details.DorriBexId == t.From);
        var s = from == null ? null : Session(from, t.Session);
        if (s == null) return Ok(new SessionTransferProcessResponse { Message = "This transfer is no longer open." });
        var accepted = request.Option == SessionTransferStatusGuid.Approved.ToGuid();
        QueueControlMessage(from.Details.Email, new SessionTransferProcessNotification
        {
            UserGuid = from.Details.UserGuid, Environment = Seed.Environment, Message = $"{account.Details.GivenName} {(accepted ? "accepted" : "declined")} the session at {s.Location}.",
        });
        if (!accepted)
        {
            t.Status = SessionTransferStatusEnum.Rejected;
            return Ok(new SessionTransferProcessResponse { Success = true, Message = "The transfer was declined." });
        }
        var copy = JsonConvert.DeserializeObject<SessionDetails>(JsonConvert.SerializeObject(s, Json), Json);
        Touch(s).Deleted = true;
        (copy.Guid, copy.Vehicle, copy.VehicleGuid, copy.RequireVehicle) = (Guid.NewGuid(), "", VehicleGuid.Empty, true);
        account.Sessions.Add(Touch(copy));
        t.Status = SessionTransferStatusEnum.Completed;
        return Ok(new SessionTransferProcessResponse { Success = true, Message = "The session is now yours; attach one of your vehicles to it." });
    }

    public DiscountTokenProcessResponse DiscountToken(DiscountTokenProcessRequest request, Account account)
    {
        var site = Seed.Sites.FirstOrDefault(x => x.DiscountTokens.ContainsKey(request.DiscountToken ?? ""));
        if (site == null) return Fail(new DiscountTokenProcessResponse { Message = "This discount is not recognised." });
        var name = site.DiscountTokens[request.DiscountToken];
        var s = account.Sessions.Where(x => !x.Deleted && x.SiteGuid.ToGuid() == site.Site.Guid && x.EndTimeUTC > _clock.GetCurrentInstant()).OrderBy(x => x.StartTimeUTC).LastOrDefault();
        if (s == null) return Ok(new DiscountTokenProcessResponse { Message = $"{name} applies to your next session at {site.Site.Name}." });
        s.DiscountName = name;
        s.EventDetails.Add(new SessionEventDetails { Type = SessionEndUserEventTypeEnum.Discount, Instant = _clock.GetCurrentInstant(), DateTime = _clock.GetCurrentInstant().InUtc().LocalDateTime, Details = name });
        Touch(s);
        return Ok(new DiscountTokenProcessResponse { SessionGuid = new SessionGuid(s.Guid), Message = $"{name} was applied to your session." });
    }

    // ---- Bookings ----

    SeedBookingForm BookingForm(Guid site) => Seed.BookingForms.FirstOrDefault(x => x.Form.SiteGuid.ToGuid() == site);

    public UserBookingFormResponse BookingFormGet(UserBookingFormRequest request, Account _)
    {
        var form = BookingForm(request.SiteGuid.ToGuid());
        return form == null ? Fail(new UserBookingFormResponse()) : Ok(new UserBookingFormResponse { BookingForm = form.Form });
    }

    public UserBookingFormSubmitResponse BookingSubmit(UserBookingFormSubmitRequest request, Account account)
    {
        var form = BookingForm(request.SiteGuid.ToGuid());
        if (form == null) return Ok(new UserBookingFormSubmitResponse { Message = "This site takes no bookings." });
        var values = request.Values.ToDictionary(x => x.FieldGuid);
        LocalDateTime? When<T>() where T : BF.FieldMessageBase
        {
            var field = form.Form.Fields.OfType<T>().FirstOrDefault();
            return field != null && values.GetValueOrDefault(field.Guid) is BV.DateTimeValueMessage v ? v.Value : null;
        }
        var (start, end) = (When<BF.StartDateFieldMessage>(), When<BF.EndDateFieldMessage>());
        foreach (var field in form.Form.Fields.Where(f => f is BF.StartDateFieldMessage or BF.EndDateFieldMessage or BF.TextFieldMessage))
        {
            var value = values.GetValueOrDefault(field.Guid);
            if (value == null) request.Values.Add(value = new BV.TextValueMessage { FieldGuid = field.Guid });
            value.Error = value is BV.TextValueMessage t && string.IsNullOrWhiteSpace(t.Value) ? "Required."
                : field is BF.EndDateFieldMessage && start != null && end <= start ? "The end comes after the start." : null;
        }
        if (start == null || end == null || request.Values.Any(x => x.Error != null))
            return Ok(new UserBookingFormSubmitResponse { Values = request.Values, Message = "Please check the form." });
        var error = Charge(account, null, form.Price, "a booking");
        if (error != null) return Ok(new UserBookingFormSubmitResponse { Values = request.Values, Message = error });
        var site = Site(request.SiteGuid.ToGuid())?.Site ?? new SiteDetails();
        var booking = Touch(new BookingSyncDetails
        {
            Guid = Guid.NewGuid(), SiteGuid = request.SiteGuid, SiteName = site.Name, StartTimeLocal = start.Value, EndTimeLocal = end.Value, Status = BookingStatusEnum.Approved,
            FormName = form.Name, BookingNumber = $"B{account.Bookings.Count + 1:000}", Notes = string.Join("; ", request.Values.OfType<BV.TextValueMessage>().Select(x => x.Value)),
        });
        account.Bookings.Add(booking);
        account.BookingFields[booking.Guid] = form.Form.Fields.Select(f => new BookingFieldValue { Title = f.Title, ValueString = Text(values.GetValueOrDefault(f.Guid)) }).ToList();
        return Ok(new UserBookingFormSubmitResponse { UserBookingGuid = new BookingGuid(booking.Guid), Message = $"Booking {booking.BookingNumber} is confirmed.", Values = request.Values });
    }

    static string Text(object value) => value switch
    {
        BV.TextValueMessage t => t.Value, BV.DateTimeValueMessage d => d.Value.ToString("yyyy-MM-dd HH:mm", null), BV.BooleanValueMessage b => b.Value ? "Yes" : "No",
        PV.TextValueMessage t => t.Value, PV.DateValueMessage d => d.Value.ToString("yyyy-MM-dd", null), PV.BooleanValueMessage b => b.Value ? "Yes" : "No",
        BV.GuidValueMessage g => g.Value.ToString(), PV.GuidValueMessage g => g.Value.ToString(), _ => "",
    };

    BookingDetail BookingReply(Account account, BookingSyncDetails b)
    {
        var fields = new List<BookingFieldValue>
        {
            new() { Title = b.SiteName, TitleHeading = true, ValueString = b.BookingNumber ?? "" },
            new() { Title = "Status", ValueString = b.Status.ToString() }, new() { Title = "Start", ValueDateTime = b.StartTimeLocal }, new() { Title = "End", ValueDateTime = b.EndTimeLocal },
        };
        fields.AddRange(account.BookingFields.GetValueOrDefault(b.Guid) ?? new());
        var site = Site(b.SiteGuid.ToGuid());
        var now = _clock.GetCurrentInstant().InZone(DateTimeZoneProviders.Tzdb.GetZoneOrNull(site?.Site.TimeZone ?? "") ?? DateTimeZone.Utc).LocalDateTime;
        return new BookingDetail { Guid = new BookingGuid(b.Guid), CanCancel = b.Status is BookingStatusEnum.Approved or BookingStatusEnum.AwaitingApproval && b.StartTimeLocal > now, Fields = fields };
    }

    BookingSyncDetails Booking(Account account, Guid guid) => account.Bookings.FirstOrDefault(x => x.Guid == guid && !x.Deleted);

    public BookingDetailResponse BookingDetail(BookingDetailRequest request, Account account)
    {
        var b = Booking(account, request.Guid.ToGuid());
        return b == null ? Fail(new BookingDetailResponse()) : Ok(new BookingDetailResponse { Item = BookingReply(account, b) });
    }

    public BookingCancelResponse BookingCancel(BookingCancelRequest request, Account account)
    {
        var b = Booking(account, request.Guid.ToGuid());
        if (b == null || !BookingReply(account, b).CanCancel) return Fail(new BookingCancelResponse { Message = "This booking can't be cancelled." });
        b.Status = BookingStatusEnum.Cancelled;
        Touch(b);
        return Ok(new BookingCancelResponse { Message = $"Booking {b.BookingNumber} is cancelled." });
    }

    public BookingSyncResponse BookingSync(BookingSyncRequest request, Account account) => Page<BookingSyncResponse, BookingSyncDetails>(account.Bookings, request.SyncLevel);

    // ---- Permits ----

    SeedPermitForm PermitForm(Guid form) => Seed.PermitForms.FirstOrDefault(x => x.Form.PermitFormGuid.ToGuid() == form);

    public PermitFormResponse PermitFormGet(PermitFormRequest request, Account _)
    {
        var form = PermitForm(request.PermitFormGuid.ToGuid());
        return form == null || form.Form.SiteGuid != request.SiteGuid ? Fail(new PermitFormResponse()) : Ok(new PermitFormResponse { PermitForm = form.Form });
    }

    public PermitFormSubmitResponse PermitSubmit(PermitFormSubmitRequest request, Account account)
    {
        var form = PermitForm(request.PermitFormGuid.ToGuid());
        if (form == null) return Ok(new PermitFormSubmitResponse { Message = "This permit is not offered." });
        var values = request.Values.ToDictionary(x => x.FieldGuid);
        foreach (var field in form.Form.Fields.Where(f => f is PF.TextFieldMessage or PF.DateFieldMessage or PF.ImageFieldMessage))
        {
            var value = values.GetValueOrDefault(field.Guid);
            if (value == null) request.Values.Add(value = new PV.TextValueMessage { FieldGuid = field.Guid });
            value.Error = value is PV.TextValueMessage t && string.IsNullOrWhiteSpace(t.Value) ? "Required."
                : value is PV.GuidValueMessage g && field is PF.ImageFieldMessage && !Images.ContainsKey(g.Value) ? "Upload the picture again." : null;
        }
        if (request.Values.Any(x => x.Error != null)) return Ok(new PermitFormSubmitResponse { Values = request.Values, Message = "Please check the form." });
        var start = request.Values.OfType<PV.DateValueMessage>().Select(x => (LocalDate?)x.Value).FirstOrDefault() ?? Today(Site(form.Form.SiteGuid.ToGuid())?.Site.TimeZone ?? "");
        var permit = Touch(new PermitSyncDetails
        {
            Guid = Guid.NewGuid(), SiteGuid = form.Form.SiteGuid, Name = form.Name, Number = $"P{account.Permits.Count + 1:000}",
            StartDateLocal = start, EndDateLocal = start.PlusMonths(form.Months).PlusDays(-1), Status = PermitStatusEnum.AwaitingPrePayment,
        });
        account.Permits.Add(permit);
        account.PermitFields[permit.Guid] = form.Form.Fields.Where(f => values.ContainsKey(f.Guid)).Select(f => f is PF.ImageFieldMessage && values[f.Guid] is PV.GuidValueMessage g
            ? new PermitImageFieldValue { Title = f.Title, Image = new ImageGuid(g.Value), PreviewImage = new ImageGuid(g.Value) } : new PermitFieldValue { Title = f.Title, ValueString = Text(values[f.Guid]) }).ToList();
        var error = PermitPay(account, permit, form);
        return Ok(new PermitFormSubmitResponse { UserPermitGuid = new PermitGuid(permit.Guid), Values = request.Values, Message = error ?? $"Permit {permit.Number} is approved." });
    }

    string PermitPay(Account account, PermitSyncDetails permit, SeedPermitForm form)
    {
        var error = Charge(account, null, form?.Price ?? 0, $"permit {permit.Number}");
        if (error == null) permit.Status = PermitStatusEnum.Approved;
        Touch(permit);
        return error == null ? null : $"{error} Permit {permit.Number} waits for its payment.";
    }

    PermitSyncDetails Permit(Account account, Guid guid) => account.Permits.FirstOrDefault(x => x.Guid == guid && !x.Deleted);

    PermitDetail PermitReply(Account account, PermitSyncDetails p)
    {
        var fields = new List<PermitFieldValue>
        {
            new() { Title = p.Name, TitleHeading = true, ValueString = p.Number }, new() { Title = "Status", ValueString = p.Status.ToString() },
            new() { Title = "From", ValueDate = p.StartDateLocal }, new() { Title = "To", ValueDate = p.EndDateLocal },
        };
        fields.AddRange(account.PermitFields.GetValueOrDefault(p.Guid) ?? new());
        var open = p.Status is not (PermitStatusEnum.Cancelled or PermitStatusEnum.Rejected or PermitStatusEnum.Expired or PermitStatusEnum.Refunded);
        return new PermitDetail
        {
            Guid = new PermitGuid(p.Guid), Fields = fields, CanCancel = open, CanRenewCancel = open && p.Status == PermitStatusEnum.Approved && !account.PermitRenewCancelled.Contains(p.Guid),
            CanPaymentRetry = p.Status is PermitStatusEnum.AwaitingPrePayment or PermitStatusEnum.AwaitingPostPayment,
        };
    }

    public PermitDetailResponse PermitDetail(PermitDetailRequest request, Account account)
    {
        var p = Permit(account, request.Guid.ToGuid());
        return p == null ? Fail(new PermitDetailResponse()) : Ok(new PermitDetailResponse { Item = PermitReply(account, p) });
    }

    public PermitCancelResponse PermitCancel(PermitCancelRequest request, Account account)
    {
        var p = Permit(account, request.Guid.ToGuid());
        if (p == null || !PermitReply(account, p).CanCancel) return Fail(new PermitCancelResponse { Message = "This permit can't be cancelled." });
        p.Status = PermitStatusEnum.Cancelled;
        Touch(p);
        return Ok(new PermitCancelResponse { Item = PermitReply(account, p), Message = $"Permit {p.Number} is cancelled." });
    }

    public PermitRenewCancelResponse PermitRenewCancel(PermitRenewCancelRequest request, Account account)
    {
        var p = Permit(account, request.Guid.ToGuid());
        if (p == null || !PermitReply(account, p).CanRenewCancel) return Fail(new PermitRenewCancelResponse { Message = "This permit does not renew." });
        account.PermitRenewCancelled.Add(p.Guid);
        Touch(p);
        return Ok(new PermitRenewCancelResponse { Item = PermitReply(account, p), Message = $"Permit {p.Number} will not renew after {p.EndDateLocal:yyyy-MM-dd}." });
    }

    public PermitPaymentRetryResponse PermitPaymentRetry(PermitPaymentRetryRequest request, Account account)
    {
        var p = Permit(account, request.Guid.ToGuid());
        if (p == null || !PermitReply(account, p).CanPaymentRetry) return Fail(new PermitPaymentRetryResponse { Message = "This permit has nothing to pay." });
        var error = PermitPay(account, p, Seed.PermitForms.FirstOrDefault(x => x.Name == p.Name && x.Form.SiteGuid == p.SiteGuid));
        return Ok(new PermitPaymentRetryResponse { Item = PermitReply(account, p), Message = error ?? $"Permit {p.Number} is paid." });
    }

    public PermitSyncResponse PermitSync(PermitSyncRequest request, Account account) => Page<PermitSyncResponse, PermitSyncDetails>(account.Permits, request.SyncLevel);

    // ---- Alerts, notifications, phone ----

    public AlertReadResponse AlertRead(AlertReadRequest request, Account account)
    {
        var alert = account.Alerts.FirstOrDefault(x => x.Guid == request.Guid.ToGuid() && !x.Deleted);
        if (alert == null) return Fail(new AlertReadResponse());
        alert.Read = true;
        Touch(alert);
        return Ok(new AlertReadResponse());
    }

    public AlertSyncResponse AlertSync(AlertSyncRequest request, Account account) => Page<AlertSyncResponse, AlertDetails>(account.Alerts, request.SyncLevel);

    public NotificationTokenRegistrationV2Response RegisterToken(NotificationTokenRegistrationV2Request request, Account account)
    {
        if (account != null) account.NotificationToken = request.NotificationToken;
        return Ok(new NotificationTokenRegistrationV2Response());
    }

    public NotificationReceiptResponse NotificationReceipt(NotificationReceiptRequest request, Account account)
    {
        account?.NotificationReceipts.Add(request.ReceiptGuid.ToString());
        return Ok(new NotificationReceiptResponse());
    }

    public PhoneInfoResponse PhoneInfo(PhoneInfoRequest request, Account account)
    {
        foreach (var (key, value) in request.Info)
            (account?.PhoneInfo ?? (AnonymousPhoneInfo[request.InstallId.ToString()] = AnonymousPhoneInfo.GetValueOrDefault(request.InstallId.ToString()) ?? new()))[key] = value;
        var reply = Ok(new PhoneInfoResponse { ControlMessages = account?.ControlMessages.ToList() ?? new() });
        account?.ControlMessages.Clear();
        return reply;
    }

    /// <summary>
    /// Queues a control message (a push notification, serialized with its $type) for the user's next
    /// phone info reply; a test hosting the stand-in in-process calls it, there is no route for it.
    /// </summary>
    public void QueueControlMessage(string email, NotificationBase notification)
    {
        lock (this) ByEmail(email).ControlMessages.Add(new CustomSerialization().SerializeObject(notification));
    }
}

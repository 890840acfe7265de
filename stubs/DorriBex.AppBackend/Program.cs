// Stand-in for the parking app's backend (020's ApiService and ApiServiceBase): the parking operator's
// server with its sign-in and billing, which is not part of this code. It answers the app's REST calls
// (each a POST of the app's own request message, written with TransportLib's CustomSerialization,
// root "$type"), takes its log uploads and serves site, map marker and form images, listening on
// 127.0.0.1 only. It answers from what the app sent it (kept in memory) and from a seed file.
//
// Usage:
//   dotnet run --project stubs/DorriBex.AppBackend -- --urls http://127.0.0.1:5090 \
//       --seed stubs/DorriBex.AppBackend/backend-seed.example.json --logs /tmp/app-logs \
//       --images stubs/DorriBex.AppBackend/images [--app-environment Test]
//   (--app-environment: the environment this instance serves, instead of the seed's Environment; a seed
//   account of another environment signs in with that environment's name and EnvironmentUrl)
//   app settings: ApiUrl and the log URLs = http://127.0.0.1:5090
//   curl http://127.0.0.1:5090/admin/calls        what the app sent and what it got (latest 200)
//   curl http://127.0.0.1:5090/admin/users        the users, their vehicles, cards, sessions ...
//   curl http://127.0.0.1:5090/admin/state        pending payments, transfers, uploads, logs
//
// In a test: var backend = await DorriBex.AppBackend.AppBackend.StartAsync(seedPath);  (a free port;
// backend.Url, backend.State), backend.State.SetCardPays(cardGuid) lets that card's charges pass, and
// await backend.DisposeAsync() stops it. backend.State.QueueControlMessage(email, notification) hands the
// user's next phone info reply a control message.
//
// Sign-in checks the password; its token is then required on every call that needs a user, and a call
// carrying an unknown token gets Result Fail|ForceLogout. Billing declines every charge (the poll of a
// session or extension answers GenericError, a booking is refused, a permit waits for its payment)
// unless a test set the card to pay.
using System.Text;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Alert;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Authentication;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Booking;
using DorriBex.Common.Mobile.Application.UserLib.Messages.CreditCard;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Form;
using DorriBex.Common.Mobile.Application.UserLib.Messages.Notification;
using DorriBex.Common.Mobile.Application.UserLib.Messages.ParkingValidation;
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
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Common.Mobile.TransportLib.Messages.LocalResources;
using DorriBex.Common.TransportLib.Serialization;

namespace DorriBex.AppBackend;

/// <summary>A running stand-in: its address, its memory, and the host to stop.</summary>
public class AppBackend : IAsyncDisposable
{
    public WebApplication App;
    public BackendState State;
    public string Url;

    /// <summary>Starts the stand-in in this process on 127.0.0.1 (port 0: a free one).</summary>
    public static Task<AppBackend> StartAsync(string seedPath, int port = 0, string logDir = null, string imageDir = null, string environment = null)
    {
        var args = new List<string> { "--urls", $"http://127.0.0.1:{port}", "--seed", seedPath };
        if (logDir != null) args.AddRange(new[] { "--logs", logDir });
        if (imageDir != null) args.AddRange(new[] { "--images", imageDir });
        if (environment != null) args.AddRange(new[] { "--app-environment", environment });
        return Program.Start(args.ToArray());
    }

    public async ValueTask DisposeAsync()
    {
        await App.StopAsync();
        await App.DisposeAsync();
    }
}

public static class Program
{
    enum Auth { None, Optional, User }

    public static void Log(string text) => Console.WriteLine($"{DateTime.Now:HH:mm:ss} {text}");

    public static async Task Main(string[] args)
    {
        var backend = await Start(args);
        await backend.App.WaitForShutdownAsync();
    }

    internal static async Task<AppBackend> Start(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ApplicationName = typeof(Program).Assembly.GetName().Name });
        if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5090");
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        builder.Logging.AddFilter("Microsoft.Hosting", LogLevel.Warning);
        DorriBex.Common.TransportLib.StartUp.ConfigureServices(builder.Services, builder.Configuration);
        var app = builder.Build();

        // The app's messages, registered with the binder as the app registers them.
        DorriBex.Common.Mobile.TransportLib.StartUp.Configure(app.Services);
        DorriBex.Common.Mobile.Application.UserLib.StartUp.Initialise(CustomSerializationBinder.Instance);

        var seedPath = builder.Configuration["seed"];
        if (seedPath == null) Log("no --seed file: no sites, zones, forms or users");
        var state = BackendState.Load(seedPath);
        state.Seed.Environment = builder.Configuration["app-environment"] ?? state.Seed.Environment;
        var logDir = builder.Configuration["logs"] ?? Path.Combine(Path.GetTempPath(), "dorribex-app-logs");
        var imageDir = builder.Configuration["images"];
        var json = new CustomSerialization();
        // Replies leave out null members: the app's typed guid converter reads a JSON null as Empty,
        // so a reply's "SessionGuid": null would read as a session (SessionPaymentHelper checks != null).
        var write = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = CustomSerializationBinder.Instance, NullValueHandling = NullValueHandling.Ignore }
            .ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
        string Write(MobileResponseMessageBase reply) => JsonConvert.SerializeObject(reply, typeof(object), write);
        var show = JsonSerializer.Create(new JsonSerializerSettings { Formatting = Formatting.Indented }.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb));

        IResult Say(int status, string text) => Results.Text(text + "\n", statusCode: status);
        IResult Show(object value) => Results.Text(JToken.FromObject(value, show).ToString(), "application/json");

        // ZoneInfoGet and DiscountTokenProcess post to "{ApiServiceUrl}//V1/...": the path is read with one slash.
        app.Use((context, next) =>
        {
            if (context.Request.Path.Value?.StartsWith("//") == true) context.Request.Path = "/" + context.Request.Path.Value.TrimStart('/');
            return next(context);
        });
        app.UseRouting();

        // One app call: read the request, find its user by token, answer under the state's lock.
        void Api<TReq, TRes>(string path, Auth auth, Func<HttpContext, TReq, Account, TRes> answer)
            where TReq : MobileRequestMessageBase where TRes : MobileResponseMessageBase, new()
        {
            app.MapPost("/" + path, async (HttpContext context) =>
            {
                var body = await new StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
                TReq request;
                try { request = json.DeserializeObject<TReq>(body); }
                catch (JsonException ex) { Log($"{path}: unreadable request: {ex.Message}"); return Say(400, ex.Message); }
                if (request == null) return Say(400, "empty request");
                MobileResponseMessageBase reply;
                string who;
                lock (state)
                {
                    var account = auth == Auth.None ? null : state.AccountFor(request.Token);
                    who = account?.Details.Email ?? "-";
                    if (account == null && (auth == Auth.User || (auth == Auth.Optional && !string.IsNullOrEmpty(request.Token))))
                        reply = new TRes { Result = MobileResponseResultEnum.Fail | MobileResponseResultEnum.ForceLogout };
                    else
                        reply = answer(context, request, account);
                    state.Calls.Add(new Call(DateTime.Now, path, who, JToken.FromObject(request, show), JToken.FromObject(reply, show)));
                    if (state.Calls.Count > 1000) state.Calls.RemoveAt(0);
                }
                Log($"{who} {path}: {reply.Result}");
                return Results.Text(Write(reply), "application/json", Encoding.UTF8);
            });
        }
        void Call<TReq, TRes>(string path, Auth auth, Func<TReq, Account, TRes> answer)
            where TReq : MobileRequestMessageBase where TRes : MobileResponseMessageBase, new() => Api<TReq, TRes>(path, auth, (_, r, a) => answer(r, a));

        Call<UserSignInRequest, UserSignInResponse>("V1/Authentication/SignIn", Auth.None, state.SignIn);
        Call<UserPasswordResetRequest, UserPasswordResetResponse>("V1/Authentication/PasswordReset", Auth.None, state.PasswordReset);
        Call<UserRegisterCheckRequest, UserRegisterCheckResponse>("V1/Authentication/Register/Check", Auth.None, state.RegisterCheck);
        Call<UserRegisterRequest, UserRegisterResponse>("V1/Authentication/Register", Auth.None, state.Register);

        Call<UserDetailsRequest, UserDetailsResponse>("V1/User/Details/Fetch", Auth.User, state.DetailsFetch);
        Call<UserDetailsChangeRequest, UserDetailsChangeResponse>("V1/User/Details/Change", Auth.User, state.DetailsChange);
        Call<UserPasswordChangeRequest, UserPasswordChangeResponse>("V1/User/Password/Change", Auth.User, state.PasswordChange);
        Call<UserEmailChangeRequest, UserEmailChangeResponse>("V1/User/Email/Change", Auth.User, state.EmailChange);
        Call<UserDeleteRequest, UserDeleteResponse>("V1/User/Delete", Auth.User, state.Delete);
        Call<UserTermsAcceptedRequest, UserTermsAcceptedResponse>("V1/User/TermsAccepted", Auth.User, state.TermsAccepted);
        Call<UserDetectionChangedRequest, UserDetectionChangedResponse>("V1/User/DetectionChanged", Auth.User, state.DetectionChanged);

        Call<VehicleAddRequest, VehicleAddResponse>("V1/Vehicle/Add", Auth.User, state.VehicleAdd);
        Call<VehicleEditRequest, VehicleEditResponse>("V1/Vehicle/Edit", Auth.User, state.VehicleEdit);
        Call<VehicleRemoveRequest, VehicleRemoveResponse>("V1/Vehicle/Remove", Auth.User, state.VehicleRemove);
        Call<VehicleSyncRequest, VehicleSyncResponse>("V1/Sync/UserVehicle", Auth.User, state.VehicleSync);

        Call<CreditCardCredentialsRequest, CreditCardCredentialsResponse>("V1/CreditCard/CreditCardCredentials", Auth.User, state.CardCredentials);
        Api<CreditCardAddRequest, CreditCardAddResponse>("V1/CreditCard/Add", Auth.User, (context, r, a) => state.CardAdd(r, a, context.Request.Query["preauth"]));
        Call<CreditCardRemoveRequest, CreditCardRemoveResponse>("V1/CreditCard/Remove", Auth.User, state.CardRemove);
        Call<CreditCardDefaultRequest, CreditCardDefaultResponse>("V1/CreditCard/Default", Auth.User, state.CardDefault);
        Call<SiteCreditCardUpdateRequest, SiteCreditCardUpdateResponse>("V1/CreditCard/Site/Update", Auth.User, state.CardSiteUpdate);
        Call<CreditCardSyncRequest, CreditCardSyncResponse>("V1/Sync/CreditCard", Auth.User, state.CardSync);

        Call<SessionZonedProvisionalRequest, SessionZonedProvisionalResponse>("V2/Session/Zoned/Provisional", Auth.User, state.SessionProvisional);
        Call<SessionZonedProvisionalConfirmRequest, SessionZonedProvisionalConfirmResponse>("V2/Session/Zoned/Provisional/Confirm", Auth.User, state.SessionConfirm);
        Call<SessionZonedProvisionalPollRequest, SessionZonedProvisionalPollResponse>("V2/Session/Zoned/Provisional/Poll", Auth.User, state.SessionPoll);
        Call<SessionZonedExtensionRequest, SessionZonedExtensionResponse>("V2/Session/Zoned/Extension", Auth.User, state.SessionExtension);
        Call<SessionZonedExtensionConfirmRequest, SessionZonedExtensionConfirmResponse>("V2/Session/Zoned/Extension/Confirm", Auth.User, state.ExtensionConfirm);
        Call<SessionZonedExtensionPollRequest, SessionZonedExtensionPollResponse>("V2/Session/Zoned/Extension/Poll", Auth.User, state.ExtensionPoll);
        Call<SessionAttachVehicleRequest, SessionAttachVehicleResponse>("V1/Session/Vehicle/Attach", Auth.User, state.AttachVehicle);
        Call<SessionPaymentRetryRequest, SessionPaymentRetryResponse>("V1/Session/Payment/Retry", Auth.User, state.PaymentRetry);
        Call<SessionResendReceiptRequest, SessionResendReceiptResponse>("V1/Session/Receipt/Resend", Auth.User, state.ResendReceipt);
        Call<SessionSyncRequest, SessionSyncResponse>("V1/Sync/Sessions", Auth.User, state.SessionSync);
        Call<ParkingValidationRequest, ParkingValidationResponse>("V1/ParkingValidation/Validate", Auth.User, state.Validate);
        Call<SessionTransferRequest, SessionTransferResponse>("V1/SessionTransfer/Initiate", Auth.User, state.TransferInitiate);
        Call<SessionTransferProcessRequest, SessionTransferProcessResponse>("V1/SessionTransfer/Process", Auth.User, state.TransferProcess);
        Call<DiscountTokenProcessRequest, DiscountTokenProcessResponse>("V1/Discount/Token/Process", Auth.User, state.DiscountToken);

        Call<ZoneMapRequest, ZoneMapResponse>("V1/Zone/Map", Auth.Optional, state.ZoneMap);
        Call<ZoneSearchRequest, ZoneSearchResponse>("V1/Zone/Search", Auth.Optional, state.ZoneSearch);
        Call<ZoneInfoRequest, ZoneInfoResponse>("V1/Zone/Info", Auth.Optional, state.ZoneInfo);
        Call<SiteSearchRequest, SiteSearchResponse>("V1/Site/Search", Auth.Optional, state.SiteSearch);
        Call<SiteSearchV2Request, SiteSearchV2Response>("V2/Site/Search", Auth.Optional, state.SiteSearchV2);
        Call<SiteInfoRequest, SiteInfoResponse>("V2/Site/Info", Auth.Optional, state.SiteInfo);
        Call<SiteSyncRequest, SiteSyncResponse>("V1/Sync/Sites", Auth.Optional, state.SiteSync);
        Call<SettingSyncRequest, SettingSyncResponse>("V1/Sync/Settings", Auth.Optional, state.SettingSync);
        Call<LocalisationSyncRequest, LocalisationSyncResponse>("V2/Sync/LocStrings", Auth.Optional, state.LocalisationSync);

        Call<UserBookingFormRequest, UserBookingFormResponse>("V1/MobileUserBooking/Form/Get", Auth.User, state.BookingFormGet);
        Call<UserBookingFormSubmitRequest, UserBookingFormSubmitResponse>("V1/MobileUserBooking/Form/Submit", Auth.User, state.BookingSubmit);
        Call<BookingDetailRequest, BookingDetailResponse>("V1/Booking/Get", Auth.User, state.BookingDetail);
        Call<BookingCancelRequest, BookingCancelResponse>("V1/Booking/Cancel", Auth.User, state.BookingCancel);
        Call<BookingSyncRequest, BookingSyncResponse>("V1/Sync/Bookings", Auth.User, state.BookingSync);
        Call<PermitFormRequest, PermitFormResponse>("V1/Permit/Form/Get", Auth.User, state.PermitFormGet);
        Call<PermitFormSubmitRequest, PermitFormSubmitResponse>("V1/Permit/Form/Submit", Auth.User, state.PermitSubmit);
        Call<PermitDetailRequest, PermitDetailResponse>("V1/Permit/Get", Auth.User, state.PermitDetail);
        Call<PermitCancelRequest, PermitCancelResponse>("V1/Permit/Cancel", Auth.User, state.PermitCancel);
        Call<PermitRenewCancelRequest, PermitRenewCancelResponse>("V1/Permit/Renew/Cancel", Auth.User, state.PermitRenewCancel);
        Call<PermitPaymentRetryRequest, PermitPaymentRetryResponse>("V1/Permit/Payment/Retry", Auth.User, state.PermitPaymentRetry);
        Call<PermitSyncRequest, PermitSyncResponse>("V1/Sync/Permits", Auth.User, state.PermitSync);

        Call<AlertReadRequest, AlertReadResponse>("V1/Alert/Read", Auth.User, state.AlertRead);
        Call<AlertSyncRequest, AlertSyncResponse>("V1/Sync/Alerts", Auth.User, state.AlertSync);
        Call<NotificationTokenRegistrationV2Request, NotificationTokenRegistrationV2Response>("V2/Notification/RegisterToken", Auth.Optional, state.RegisterToken);
        Call<NotificationReceiptRequest, NotificationReceiptResponse>("V1/Notification/NotificationReceipt", Auth.Optional, state.NotificationReceipt);
        Call<PhoneInfoRequest, PhoneInfoResponse>("V1/Phone/Info", Auth.Optional, state.PhoneInfo);

        // Form images: multipart ImageFile, for a user of this backend; kept in memory and served below.
        app.MapPost("/V1/FormDefinition/{type}/{user:guid}/{form}/{field}/Image/Upload", async (HttpRequest request, Guid user) =>
        {
            var file = (await request.ReadFormAsync()).Files["ImageFile"];
            if (file == null) return Say(400, "ImageFile missing");
            using var bytes = new MemoryStream();
            await file.CopyToAsync(bytes);
            var guid = Guid.NewGuid();
            lock (state)
            {
                if (!state.Accounts.Any(x => x.Details.UserGuid.ToGuid() == user)) return Say(401, "unknown user");
                state.Images[guid] = bytes.ToArray();
            }
            Log($"form image {file.FileName} ({bytes.Length} bytes) from {user}: {guid}");
            return Results.Text(Write(new FormImageUploadResponse { Result = MobileResponseResultEnum.Success, ImageGuid = new ImageGuid(guid), PreviewImageGuid = new ImageGuid(guid) }), "application/json", Encoding.UTF8);
        });

        // Images: uploaded ones, else the file named {guid}.* in the --images folder.
        IResult Image(Guid guid)
        {
            lock (state)
                if (state.Images.TryGetValue(guid, out var bytes)) return Results.Bytes(bytes, "image/png");
            var file = imageDir == null || !Directory.Exists(imageDir) ? null
                : Directory.EnumerateFiles(imageDir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), guid.ToString(), StringComparison.OrdinalIgnoreCase));
            return file == null ? Say(404, $"no image {guid}") : Results.File(Path.GetFullPath(file), "image/png");
        }
        app.MapGet("/V1/Site/Image/{guid:guid}", (Guid guid) => Image(guid));
        app.MapGet("/V1/Zone/MapMarker/{guid:guid}", (Guid guid) => Image(guid));
        app.MapGet("/V1/Form/{type}/{user}/{form}/Image/{guid:guid}", (Guid guid) => Image(guid));
        app.MapGet("/V1/FormDefinition/{type}/{user}/{form}/Image/{guid:guid}", (Guid guid) => Image(guid));

        // Log uploads at {DiagnosticLogUrl}/User, {EventLogUrl}/User/Event, {DetectionLogUrl}/Detection.
        async Task<IResult> LogUpload(HttpRequest request, string kind)
        {
            var file = (await request.ReadFormAsync()).Files["LogFile"];
            if (file == null) return Say(400, "LogFile missing");
            var folder = Directory.CreateDirectory(Path.Combine(logDir, request.Headers["X-UserGuid"].FirstOrDefault() ?? "unknown")).FullName;
            var target = Path.Combine(folder, $"{DateTime.Now:yyyyMMdd-HHmmss}-{kind}-{Path.GetFileName(file.FileName)}");
            await using (var stream = File.Create(target)) await file.CopyToAsync(stream);
            lock (state) state.Logs.Add(target);
            Log($"{kind} log upload ({request.Headers["X-DeviceType"]}, {request.Headers["X-AppVersion"]}): {target}");
            return Results.Ok();
        }
        app.MapPost("/User", (HttpRequest request) => LogUpload(request, "diagnostic"));
        app.MapPost("/User/Event", (HttpRequest request) => LogUpload(request, "event"));
        app.MapPost("/Detection", (HttpRequest request) => LogUpload(request, "detection"));

        app.MapGet("/admin/calls", () => { lock (state) return Show(state.Calls); });
        app.MapGet("/admin/users", () => { lock (state) return Show(state.Accounts); });
        app.MapGet("/admin/state", () =>
        {
            lock (state) return Show(new { state.Url, state.Provisionals, state.Transfers, Images = state.Images.Keys, state.Logs, state.AnonymousPhoneInfo });
        });

        await app.StartAsync();
        var url = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/');
        lock (state) state.Url = url;
        Log($"app backend stand-in on {url}{(state.Seed.Environment == "" ? "" : $" ({state.Seed.Environment})")}: {state.Seed.Sites.Count} sites, {state.Seed.Zones.Count} zones, {state.Accounts.Count} users; logs in {logDir}, images from {imageDir ?? "(none)"}");
        return new AppBackend { App = app, State = state, Url = url };
    }
}

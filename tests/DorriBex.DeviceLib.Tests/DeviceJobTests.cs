/*
 * Runs the device library end to end against test doubles: a hub that speaks the device client's
 * MQTT contract, and a fake cloud whose HTTP answers each test sets through Cloud.Answer.
 * RunningDeviceTests share one fully started device, so the cron jobs, the cron tick overlap
 * guard, the named pipe command client and the IoT message dispatch are all checked against the
 * same process-wide services and static counters. CloudTests build a fresh TestDevice per test and
 * only Configure it, leaving the once-per-process startup to the fixture while still reaching the
 * signed HTTP calls and the log uploader.
 */
using System.Collections.Concurrent;
using DorriBex.Common.Device.TransportLib.Enumerations;
using DorriBex.Common.Device.TransportLib.Messages;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.DeviceLib;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Logging;
using DorriBex.Common.DeviceLib.Topics;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using Microsoft.Extensions.DependencyInjection;
using MQTTnet.Protocol;
using DorriBex.Tests.Shared;
using Xunit;

namespace DorriBex.DeviceLib.Tests;

/// <summary>
/// The device started as a program starts it (Configure, database, StartUp.Initialise, then its own
/// services), provisioned for a hub on 127.0.0.1 that speaks the device client's wire contract.
/// StartUp.Initialise starts CronService and IotProvider once per process, so only this fixture calls it.
/// </summary>
public sealed class RunningDevice : IDisposable
{
    public readonly TestDevice Device = new();
    public readonly Hub Hub = new();

    /// <summary>
    /// Provisioning is written in its own scope before StartUp.Initialise, so the device already
    /// holds the hub's connection string and a server key when the services it starts come up.
    /// </summary>
    public RunningDevice()
    {
        Device.Configure();
        using (var scope = Device.Services.CreateScope())
        {
            var provisioning = scope.ServiceProvider.GetRequiredService<IProvisioningConfig>();
            // Only the public half is kept, as the server's key; the private half is discarded
            // through out _.
            Device.Services.GetRequiredService<IRsaKeyProvider>().KeyPairCreate(1024, out _, out var serverKey);
            provisioning.ServerPublicKey = serverKey;
            provisioning.IotConnection = Hub.ConnectionString("dev1");
        }
        StartUp.Initialise(Device.Services);
        Device.Services.GetRequiredService<ICloudService>().Initialise();
        Device.Services.GetRequiredService<INamedPipeService>().Initialise();
    }

    /// <summary>
    /// The IoT provider and pipe service stop before the hub and device are disposed, so neither is
    /// still using them.
    /// </summary>
    public void Dispose()
    {
        Device.Services.GetRequiredService<IIotProvider>().Stop();
        Device.Services.GetRequiredService<INamedPipeService>().Stop();
        // On Unix .NET backs a named pipe with a socket file of this name under the temp folder;
        // deleting it keeps a leftover file from meeting the next run's pipe server.
        File.Delete(Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + NamedPipeService.PipeName));
        Hub.Dispose();
        Device.Dispose();
    }
}

/// <summary>
/// One RunningDevice serves every test in the class, so the hub's acks, CloudService.Pings and the
/// registered cron jobs are shared state between them.
/// </summary>
public class RunningDeviceTests(RunningDevice running) : IClassFixture<RunningDevice>
{
    readonly IServiceProvider _services = running.Device.Services;

    [Fact]
    public async Task CronJob_StoredInTheDatabase_FiresItsTopicWhenDue_AndIsRescheduled()
    {
        var fired = new TaskCompletionSource();
        _services.GetRequiredService<ITopicSubscriber>().Subscribe<PingCron>(_ => fired.TrySetResult());

        // All six fields are wildcards, so the job is due at every one-second tick of the cron
        // timer.
        Assert.True(_services.GetRequiredService<ICronService>().Register("ping", "* * * * * *", new PingCron()));
        await fired.Task.WaitAsync(TimeSpan.FromSeconds(5));

        using var scope = _services.CreateScope();
        var repository = scope.ServiceProvider.GetRequiredService<IDBCronRepository>();
        // The topic can fire before the run times are written, so the repository is polled rather
        // than read once.
        await TestDevice.Until(() => repository.CronJob_Get("ping").PreviousRunTimeUTC != null);
        var job = repository.CronJob_Get("ping");
        Assert.True(job.NextRunTimeUTC > job.PreviousRunTimeUTC);
        // Removing the job stops it firing into the other tests that share this device.
        _services.GetRequiredService<ICronService>().Remove("ping");
    }

    [Fact]
    public async Task CronTick_StillRunning_IsNotOverlapped_EvenAfterALaterTickReturnedEarly()
    {
        // The timer ticks every second; with lookups of 2.5 s the second tick returns early and the third
        // must too, as the first is still running.
        DBRepository.SlowToRun = true;
        // Slow lookups for 4.5 s span about four ticks; the finally resets the flag even if the
        // delay throws, so later tests run at full speed.
        try { await Task.Delay(4500); }
        finally { DBRepository.SlowToRun = false; }

        // Waiting for the last slow lookup to finish keeps the maximum from being read while a
        // tick is still counted.
        await TestDevice.Until(() => DBRepository.InToRun == 0);
        Assert.Equal(1, DBRepository.MostInToRun);
    }

    [Fact]
    public void PipeCommand_FromClientMode_IsAnsweredByTheService()
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        // Console.Out is swapped so the client's printed reply can be read, then restored in the
        // finally.
        Console.SetOut(output);
        try { new NamedPipeCommandService(new[] { "--command", "echo", "a", "b", "--timeout", "5" }).ProcessArguments(); }
        finally { Console.SetOut(stdout); }

        // Matching a whole output line checks the reply form: the command name, a space, then its
        // arguments joined by ';'. The second call runs on Task.Run with a 10 s wait so a hanging
        // client fails the test instead of blocking it.
        Assert.Contains("echo a;b", output.ToString().Split(Environment.NewLine));
        // An option straight after --command names no command: the commands are listed and the client ends.
        Assert.True(Task.Run(() => new NamedPipeCommandService(new[] { "--command", "--log" }).ProcessArguments()).Wait(TimeSpan.FromSeconds(10)));
    }

    [Fact]
    public async Task IotMessage_IsDispatchedByItsObjectType_AndAnUnknownTypeRejected()
    {
        // IotProvider's connection check first runs 10 s after Initialise.
        await running.Hub.Subscribed.Task.WaitAsync(TimeSpan.FromSeconds(20));

        // The unknown type goes first, so the acks arrive in send order: a reject
        // (UnspecifiedError) for it, then a complete (Success) for the ping.
        await running.Hub.Send("dev1", "TEST.Unknown", "{}");
        await running.Hub.Send("dev1", "TEST.PingBO", new CustomSerialization().SerializeObject(new PingBusObject { Text = "hello" }));

        await TestDevice.Until(() => running.Hub.Acks.Count == 2);
        Assert.Equal(new[] { MqttPubAckReasonCode.UnspecifiedError, MqttPubAckReasonCode.Success }, running.Hub.Acks);
        // Pings is static, so Single also requires that no other test in this process produced a
        // ping.
        Assert.Equal("hello", Assert.Single(CloudService.Pings));
    }
}

public class CloudTests
{
    [Fact]
    public async Task SignedPost_IsVerifiedByTheCloud_ItsSignedReplyAccepted_AndABadSignatureRefused()
    {
        // Each test gets its own device and fake cloud, and only Configure runs, leaving
        // StartUp.Initialise to the fixture.
        using var device = new TestDevice();
        device.Configure();
        using var scope = device.Services.CreateScope();
        var rsa = device.Services.GetRequiredService<IRsaKeyProvider>();
        var signer = device.Services.GetRequiredService<IShaRsaSigningProvider>();
        var obfuscation = scope.ServiceProvider.GetRequiredService<IApplicationObfusticationProvider>();
        // Two pairs: the host's private key signs requests and the server's private key signs
        // replies, each checked with the matching public key.
        rsa.KeyPairCreate(1024, out var hostKey, out var hostPublic);
        rsa.KeyPairCreate(1024, out var serverKey, out var serverPublic);
        var provisioning = scope.ServiceProvider.GetRequiredService<IProvisioningConfig>();
        provisioning.HostPrivateKey = hostKey;
        provisioning.ServerPublicKey = serverPublic;

        // The lambda reads replyKey on every call, so changing it later changes how the next reply
        // is signed.
        var replyKey = serverKey;
        var requestVerified = false;
        device.Cloud.Answer = (body, request, response) =>
        {
            // The request's X-Signature is base64-decoded and passed through Obfusticate before
            // being checked against the body with the host's public key.
            requestVerified = signer.Verify(body, obfuscation.Obfusticate(Convert.FromBase64String(request.Headers["X-Signature"])), hostPublic);
            const string reply = "{\"PublicKey\":\"from cloud\"}";
            response.Headers["X-Signature"] = Convert.ToBase64String(obfuscation.Obfusticate(signer.Sign(reply, replyKey)));
            return reply;
        };
        var api = scope.ServiceProvider.GetRequiredService<IAPIServiceBase>();
        Task<HttpCallResult<ProvisioningResponseMessage>> Post() =>
            api.PostAsync<ProvisioningRequestMessage, ProvisioningResponseMessage>("/api/sync", new ProvisioningRequestMessage { HostHash = "h" }, 5000, new Dictionary<string, string>(), true);

        var signed = await Post();
        Assert.True(requestVerified);
        Assert.Equal("from cloud", signed.Response.PublicKey);

        // Signed with the host key, the reply no longer verifies against the stored server public
        // key, so the same post fails as HttpPostError.
        replyKey = hostKey;
        Assert.Equal(HttpCallResultEnum.HttpPostError, (await Post()).Result);
    }

    [Fact]
    public async Task Unauthorised_FromTheCloud_PublishesDeProvisioned()
    {
        using var device = new TestDevice();
        device.Configure();
        device.Cloud.Answer = (_, _, response) => { response.StatusCode = 401; return ""; };
        var deProvisioned = false;
        // The flag is read right after PostAsync returns, so the topic must be delivered before
        // that call completes.
        device.Services.GetRequiredService<ITopicSubscriber>().Subscribe<DeProvisionedTopic>(_ => deProvisioned = true);

        using var scope = device.Services.CreateScope();
        var result = await scope.ServiceProvider.GetRequiredService<IAPIServiceBase>()
            .PostAsync<ProvisioningRequestMessage, ProvisioningResponseMessage>("/api/sync", new ProvisioningRequestMessage(), 5000, new Dictionary<string, string>());

        Assert.Equal(HttpCallResultEnum.HttpPostError, result.Result);
        Assert.True(deProvisioned);
    }

    [Fact]
    public async Task LogFile_WrittenByTheDeviceLog_IsUploadedThenRemoved_ButTheNewestKept()
    {
        using var device = new TestDevice(logUpload: true);
        var uploads = new ConcurrentQueue<string>();
        device.Cloud.Answer = (body, request, _) => { uploads.Enqueue(request.Url.AbsolutePath + " " + body); return ""; };
        var settings = device.Services.GetRequiredService<AppSettings>();
        // With a 100-byte limit, the two events land in two files.
        settings.LogFileSizeLimitBytes = 100; // each event rolls to a new file
        // The logger is disposed before the uploader starts, so both files are closed by then.
        using (var log = LogManager.GetLoggerConfigurationWithSinks(settings).CreateLogger())
        {
            log.Information("first {N}", 1);
            log.Information("second {N}", 2);
        }
        // Ordinal order is taken as writing order: files[0] is the first event's file.
        var files = Directory.GetFiles(device.LogPath).Order(StringComparer.Ordinal).ToArray();
        Assert.Equal(2, files.Length);

        // Configure starts the uploader, which sends the older file and deletes it.
        device.Configure();

        await TestDevice.Until(() => !File.Exists(files[0]));
        var upload = Assert.Single(uploads);
        Assert.StartsWith("/Logging/Importer/Interface ", upload);
        // The upload carries the older file under the form name LogFile with its file name and its
        // text, so the first event's rendered message appears in the body.
        Assert.Contains($"name=LogFile; filename={Path.GetFileName(files[0])}", upload);
        Assert.Contains("first 1", upload);
        // The newest file is never uploaded, so it is still on disk.
        Assert.True(File.Exists(files[1]));
    }
}

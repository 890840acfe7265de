// Linked into the device programs' test projects: the cloud at a unit's HTTP boundary. It records each
// call and answers it with Answer(path) as JSON (null: a 404), signed in X-Signature with the server key
// the way the unit verifies replies, once Provision has given the unit its keys as provisioning would.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Common.TransportLib.Serialization;
using Microsoft.Extensions.DependencyInjection;

namespace DorriBex.Tests.Shared;

public sealed class Cloud : IDisposable
{
    readonly HttpListener _listener = new();
    public readonly string Host = $"http://127.0.0.1:{FreePort()}";
    public readonly ConcurrentQueue<(string Path, string Body)> Received = new();
    public Func<string, object> Answer = _ => null;
    Func<string, string> _sign = _ => "";

    public Cloud()
    {
        _listener.Prefixes.Add(Host + "/");
        _listener.Start();
        Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                var context = await _listener.GetContextAsync();
                var path = context.Request.Url.AbsolutePath;
                Received.Enqueue((path, await new StreamReader(context.Request.InputStream).ReadToEndAsync()));
                var reply = Answer(path);
                if (reply == null)
                    context.Response.StatusCode = 404;
                else
                {
                    var text = new CustomSerialization().SerializeObject(reply);
                    context.Response.Headers["X-Signature"] = _sign(text);
                    await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(text));
                }
                context.Response.Close();
            }
        });
    }

    /// <summary>
    /// As provisioning leaves the unit: its own key, the server's public key and the hub connection;
    /// from then on the replies are signed with the server's key.
    /// </summary>
    public void Provision(IServiceProvider unit, string iotConnection = "iot")
    {
        var rsa = unit.GetRequiredService<IRsaKeyProvider>();
        var signer = unit.GetRequiredService<IShaRsaSigningProvider>();
        rsa.KeyPairCreate(1024, out var hostKey, out _);
        rsa.KeyPairCreate(1024, out var serverKey, out var serverPublic);
        using var scope = unit.CreateScope();
        var obfuscation = scope.ServiceProvider.GetRequiredService<IApplicationObfusticationProvider>();
        var config = scope.ServiceProvider.GetRequiredService<IProvisioningConfig>();
        (config.HostPrivateKey, config.ServerPublicKey, config.IotConnection) = (hostKey, serverPublic, iotConnection);
        _sign = text => Convert.ToBase64String(obfuscation.Obfusticate(signer.Sign(text, serverKey)));
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose() => _listener.Close();
}

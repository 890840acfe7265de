/*
 * Hosts or calls a service of interface T over a named pipe, in one of two modes chosen by
 * constructor. With the server constructor, Initialise starts a background loop that serves one
 * client connection at a time, using T from the service provider for the calls, until Stop
 * cancels. The pipe-name-only constructor makes a client whose InvokeAsync sends one expression
 * call and returns its string list.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using PipeMethodCalls;
using PipeMethodCalls.NetJson;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace DorriBex.Common.DeviceLib.Services.Base;

public abstract class NamedPipeServiceBase<T> where T : class
{
    private readonly CancellationTokenSource _cancellationSource = new CancellationTokenSource();
    private readonly bool _client = false;
    private readonly bool _log;
    private readonly ILogger? _logger;
    private readonly IServiceProvider? _serviceProvider;
    private readonly string _pipeName;

    protected NamedPipeServiceBase(string pipeName, bool log, ILogger? logger, IServiceProvider? serviceProvider)
    {
        _log = log;
        _pipeName = pipeName;
        _logger = logger;
        _serviceProvider = serviceProvider;

    }

    protected NamedPipeServiceBase(string pipeName)
    {
        _log = false;
        _pipeName = pipeName;
        _client = true;
    }

    public Task Initialise()
    {
        Task.Run(() => Receive_Loop(_cancellationSource.Token));
        _logger?.LogDebug("NamedPipeService Initialised");
        return Task.CompletedTask;
    }

    public void Stop()
    {
        _cancellationSource.Cancel();
    }

    private async Task Receive_Loop(CancellationToken cancellationToken)
    {
        _logger?.LogInformation("NamedPipeService ReceiveLoop started");

        do
        {
            try
            {
                // A new server per connection; the factory lambda supplies the T instance that
                // handles the calls.
                var pipeServer = new PipeServerWithCallback<T, T>(
                    new NetJsonPipeSerializer(),
                    _pipeName,
                    () => _serviceProvider.GetRequiredService<T>());

                if (_log)
                    pipeServer.SetLogger(l => _serviceProvider.GetRequiredService<ILogger>().LogInformation(l));

                // Cancelling during either wait throws, is caught and logged below, and the loop
                // condition then ends the loop; any other error is logged and the next connection
                // is awaited.
                await pipeServer.WaitForConnectionAsync(cancellationToken);
                await pipeServer.WaitForRemotePipeCloseAsync(cancellationToken);
                pipeServer.Dispose();
            }
            catch (Exception e)
            {
                _logger?.LogError(e, "NamedPipeService Error");
            }
        }
        while (!cancellationToken.IsCancellationRequested);

        _logger?.LogInformation("NamedPipeService ReceiveLoop Stopped");
    }

    public async Task<List<string>?> InvokeAsync(bool log, Expression<Func<T, List<string>>> func, CancellationToken connectionCancellationToken, CancellationToken commandCancellationToken)
    {

        // A server-mode instance never connects and returns this one-line list instead.
        if (!_client)  return new List<string> { "Service not in Client mode" };

        var pipeClient = new PipeClient<T>(new NetJsonPipeSerializer(), _pipeName);

        if (log)
            pipeClient.SetLogger(l => Console.WriteLine(l));
        // The connection token bounds only the connect; the command token bounds the call itself.
        await pipeClient.ConnectAsync(connectionCancellationToken);
        var results = await pipeClient.InvokeAsync(func, commandCancellationToken);
        return results;
    }
}

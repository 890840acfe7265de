/*
 * Fetches settings from the server through the API service and applies any that come back. The
 * base class is given SettingSyncAsync as its call through ApiMethod. Each response is passed to
 * Response_Process, which resolves ISettingsProcessService in a new scope and hands over the
 * received settings.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.Services.Base;
using DorriBex.Common.Device.TransportLib.Model;
using DorriBex.Common.ZIULib.Messages.DataV1;
using DorriBex.Device.ZIU.Entervo.Interfaces;
namespace DorriBex.Device.ZIU.Entervo.Services;
/// <summary> The device sync service</summary>
/// <seealso cref="SettingSyncServiceBase{ISettingSyncService, SettingSyncV1RequestMessage, SettingSyncV1ResponseMessage}" />
/// <seealso cref="ISettingSyncService" />
[ServiceLifeTimeMustBe(ServiceLifetime.Scoped)]
public class SettingSyncService(IServiceProvider serviceProvider, ILogger logger, IAPIService apiService)
    : SettingSyncServiceBase<ISettingSyncService, SettingSyncV1RequestMessage, SettingSyncV1ResponseMessage>(serviceProvider, logger), ISettingSyncService
{
    private readonly ILogger _logger = logger;
    private readonly IAPIService _apiService = apiService;

    /// <summary>Initialises this instance.</summary>
    public void Initialise()
    {
        // The base setup runs before the debug message is logged.
        InitialiseBase();
        _logger.LogDebug("SettingSyncService Initialised");
    }

    /// <summary>Gets the API method.</summary>
    /// <value> The API method.</value>
    protected override Func<SettingSyncV1RequestMessage, Task<HttpCallResult<SettingSyncV1ResponseMessage>>> ApiMethod => _apiService.SettingSyncAsync;

    /// <summary>The response process.</summary>
    /// <param name="response">The response.</param>
    /// <returns>The <see cref="bool"/>.</returns>
    protected override bool Response_Process(SettingSyncV1ResponseMessage response)
    {
        using var scope = _serviceProvider.CreateScope();
        var service = scope.ServiceProvider.GetRequiredService<ISettingsProcessService>();
        // An empty settings list skips the processing service entirely.
        if (response.Settings.Count > 0)
            service.Process(response.Settings);

        // Reports success for every response, including one with no settings.
        return true;
    }
}

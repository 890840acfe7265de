/*
 * Detects the first run after the app's build or version changes, compared with the values last
 * saved in settings. Initialise runs CheckForNewVersion. It parses the previous version into
 * LastVersion, runs DoUpgrade, publishes AppUpdatedTopic with that previous version and then saves
 * the current build and version. DoUpgrade reads LastVersion, so that property must be set first.
 */
using System.Globalization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Droid.Interfaces;
using DorriBex.Mobile.Application.User.Common.Interfaces;
using DorriBex.Mobile.Application.User.Common.Topics;
using DorriBex.Mobile.Application.User.Common.DAL.DO;

namespace DorriBex.Mobile.Application.User.Common.Services;

/// <summary>
/// Monitors for new builds
/// </summary>
[RegisterSingleton]
public class UpgradeService : IUpgradeService, IAutoInitialise
{
	#region Fields

	private readonly IAppContext _appContext;
	private readonly ISettingsRepository _settings;
	private readonly ITopicPublisher _topicPublisher;
	private readonly ILogger _logger;
    private readonly IServiceScopeFactory _factory;

    #endregion
    #region Properties

	/// <inheritdoc />
	public decimal LastVersion { get; private set; }

    #endregion
    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public UpgradeService(
		IAppContext appContext,
		ISettingsRepository settings,
		ITopicPublisher topicPublisher,
		ILogger<UpgradeService> logger,
        IServiceScopeFactory factory)
	{
		_appContext = appContext;
		_settings = settings;
		_topicPublisher = topicPublisher;
		_logger = logger;
        _factory = factory;
    }
    #endregion
    #region Private Methods
    /// <inheritdoc />
    private void Initialise()
	{
		CheckForNewVersion();
	}
    #endregion
    #region Public Methods
    /// <inheritdoc />
    private void CheckForNewVersion()
	{
		var lastVersion = 0M;
		if (_settings.LastKnownVersion.Contains("."))
		{
			var tokens = _settings.LastKnownVersion.Split(".");
			if (tokens.Length == 4)
			{
				decimal.TryParse($"{tokens[2]}.{tokens[3]}", NumberStyles.Number, CultureInfo.InvariantCulture, out lastVersion);
			}
		}

		// Set before DoUpgrade, which compares against this value.
		LastVersion = lastVersion;

		// A change in either the build or the version counts, so a new build with an unchanged
		// version also runs the upgrade.
		if (_appContext.Build != _settings.LastKnownBuild ||
			_appContext.Version != _settings.LastKnownVersion)
		{
			//We are upgrading
			_logger.LogInformation("Upgrading {VersionFrom} -> {VersionTo}", _settings.LastKnownVersion, _appContext.Version);

			// Do any upgrade
			DoUpgrade();

			_topicPublisher.Publish(new AppUpdatedTopic(lastVersion));
			// Settings are saved last. If DoUpgrade or the publish throws, the old values stay
			// stored and the upgrade runs again on the next check.
			_settings.LastKnownBuild = _appContext.Build;
			_settings.LastKnownVersion = _appContext.Version;

			_logger.LogInformation("Upgrade complete");
		}
	}
    #endregion
    #region Private Methods
    /// <summary>
    /// Does the actual upgrade steps
    /// </summary>
    private void DoUpgrade()
	{
		// Upgrade to 1.85.03
		// We changed SiteId to Long rather than Int. So we need to reset the sync level to resync the entries to give them new Site Ids
		if (LastVersion < 1.85M)
		{
			_logger.LogInformation("Upgrading {VersionUpgrade}", 1.85M);

            // A LastVersion of 0, from a missing or unparsable stored version, also takes this
            // branch.
            using var scope = _factory.CreateScope();
            var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
            // Removes every stored sync level, not only the Alert and Booking keys, so later
            // SyncLevel_GetLongFor reads find no saved level for any key.
            repo.ClearAll<SyncLevelDO>();
		}
	}
    #endregion
}

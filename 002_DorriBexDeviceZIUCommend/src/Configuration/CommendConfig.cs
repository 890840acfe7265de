/*
 * Exposes the stored database connection string as ICommendConfig and reads it from the settings
 * repository on every access, so a changed value reaches contexts configured afterwards.
 */
using DorriBex.Device.ZIU.Commend.Interfaces;

namespace DorriBex.Device.ZIU.Commend.Configuration
{
    public class CommendConfig : ICommendConfig
    {
        private readonly ISettingsRepository _settingsRepository;

        public string ConnectionString => _settingsRepository.CommendConnectionString;

        public CommendConfig(ISettingsRepository settingsRepository)
        {
            _settingsRepository = settingsRepository;
        }
    }
}

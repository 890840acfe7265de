/*
 * Gives the Entervo library its configuration: the connection string is read from the settings
 * repository on each access, and IsPreTwelve is fixed at false.
 */
using DorriBex.Device.ZIU.Entervo.Interfaces;
using DorriBex.Device.EntervoLib.Interfaces;

namespace DorriBex.Device.ZIU.Entervo.Services
{
    public class EntervoConfigProvider : IEntervoConfig
    {
        private readonly ISettingsRepository _settingsRepository;

        public EntervoConfigProvider(ISettingsRepository settingsRepository)
        {
            _settingsRepository = settingsRepository;
        }

        public string ConnectionString => _settingsRepository.EntervoConnectionString;
        public bool IsPreTwelve => false;
    }
}

/*
 * Exposes typed device settings over a name-value store. Each property reads or writes the store
 * under a fixed key on every access, with nothing cached here. The two RSA keys are stored as
 * Base64 text of their byte form after two Xor passes, keyed first by the app's SiteCode and then
 * by its InterfaceCode. Reading runs the same steps with the same codes, so both codes must be
 * unchanged between a write and a read. Provisioning and IoT use are not stored flags: they follow
 * from whether the server key and the connection string are non-empty. DBVersion alone goes
 * through a fresh dependency-injection scope instead of the settings store.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using DorriBex.Common.EncryptionLib.Interfaces;
using DorriBex.Device.ZIU.Weather.AU.Interfaces;
using Org.BouncyCastle.Crypto.Parameters;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.DeviceLib.DAL.SQLite;

namespace DorriBex.Device.ZIU.Weather.AU.Configuration
{
    public class SettingsRepository : ISettingsRepository
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IRsaKeyProvider _rsaKeyProvider;
        private readonly IObfusticationProvider _obfusticationProvider;
        private readonly IAppSettings _appSettings;
        private readonly IDBSettingsRepository _dbSettingsRepository;
        /// <summary>
        /// Each setting is saved in the name-value store under one of these keys. Renaming a key
        /// leaves any value saved under the old name unread.
        /// </summary>
        private const string _monitoringTemperatureFrequencyMSKey = "MonitoringTemperatureFrequencyMS";
        private const string _monitoringSystemFrequencyMSKey = "MonitoringSystemFrequencyMS";
        private const string _hostHashKey = "HostHash";
        private const string _hostPrivateKey = "HostPrivateKey";
        private const string _serverPublicKey = "ServerPublicKey";
        private const string _iotConnectionKey = "IotConnection";
        private const string _iotMovementSyncMSKey = "IotMovementSyncMS";


        public SettingsRepository(
            IServiceProvider serviceProvider,
            IRsaKeyProvider rsaKeyProvider,
            IAppSettings appSettings,
            IDBSettingsRepository dbSettingsRepository,
            IObfusticationProvider obfusticationProvider)
        {
            _serviceProvider = serviceProvider;
            _rsaKeyProvider = rsaKeyProvider;
            _obfusticationProvider = obfusticationProvider;
            _appSettings = appSettings;
            _dbSettingsRepository = dbSettingsRepository;
        }

        public int IotMovementSyncMS
        {
            get => _dbSettingsRepository.Value_Get(_iotMovementSyncMSKey, 0);
            set => _dbSettingsRepository.Value_Set(_iotMovementSyncMSKey, value);
        }

        public string HostHash
        {
            get => _dbSettingsRepository.Value_Get(_hostHashKey, "");
            set => _dbSettingsRepository.Value_Set(_hostHashKey, value);
        }

        public string IotConnection
        {
            get { return _dbSettingsRepository.Value_Get(_iotConnectionKey, ""); }
            set { _dbSettingsRepository.Value_Set(_iotConnectionKey, value); }
        }

        /// <summary>
        /// Returns the stored connection string cut off just before the first "SharedAccessKey",
        /// matched ignoring case, so that part and everything after it are dropped. For
        /// "HostName=h;SharedAccessKey=k" the result is "HostName=h;". A string without that text,
        /// or an empty one, comes back unchanged.
        /// </summary>
        public string IotConnectionMasked
        {
            get
            {
                var result = _dbSettingsRepository.Value_Get(_iotConnectionKey, "");
                if (!string.IsNullOrEmpty(result))
                {
                    var cutOffIndex = result.IndexOf("SharedAccessKey", StringComparison.OrdinalIgnoreCase);
                    if (cutOffIndex >= 0)
                        result = result.Substring(0, cutOffIndex);
                }
                return result;
            }
        }

        /// <summary>
        /// True whenever any non-empty connection string is stored; setting IotConnection to ""
        /// turns it off.
        /// </summary>
        public bool UseIot { get { return !string.IsNullOrEmpty(IotConnection); } }

        /// <summary>
        /// Reads Base64 text from the store, decodes it, applies Xor with SiteCode and then
        /// InterfaceCode, and rebuilds the key. An empty stored value yields null, and text that is
        /// not valid Base64 makes Convert.FromBase64String throw a FormatException.
        /// </summary>
        public RsaPrivateCrtKeyParameters HostPrivateKey
        {
            get
            {
                var base64Value = _dbSettingsRepository.Value_Get(_hostPrivateKey, "");
                if (string.IsNullOrEmpty(base64Value))
                    return null;
                var fileEncryptedBytes = Convert.FromBase64String(base64Value);

                var decrypted1 = _obfusticationProvider.Xor(fileEncryptedBytes, _appSettings.SiteCode);
                var decrypted2 = _obfusticationProvider.Xor(decrypted1, _appSettings.InterfaceCode);

                return _rsaKeyProvider.PrivateKeyFromBytes(decrypted2);
            }
            set
            {
                // A null key is saved as an empty string, which the getter turns back into null.
                if (value == null)
                {
                    _dbSettingsRepository.Value_Set(_hostPrivateKey, "");
                }
                else
                {
                    // Writing runs the getter's steps in reverse: key to bytes, Xor with SiteCode,
                    // Xor with InterfaceCode, then Base64.
                    var fileBytes = _rsaKeyProvider.PrivateKeyToBytes(value);

                    var encrypted1 = _obfusticationProvider.Xor(fileBytes, _appSettings.SiteCode);
                    var encrypted2 = _obfusticationProvider.Xor(encrypted1, _appSettings.InterfaceCode);

                    var base64Value = Convert.ToBase64String(encrypted2);
                    _dbSettingsRepository.Value_Set(_hostPrivateKey, base64Value);
                }
            }
        }

        /// <summary>
        /// Provisioned means a non-empty server public key is stored, so setting ServerPublicKey to
        /// null makes this false.
        /// </summary>
        public bool IsProvisioned
        {
            get
            {
                var serverPublicKey = _dbSettingsRepository.Value_Get(_serverPublicKey, "");
                return !string.IsNullOrEmpty(serverPublicKey);
            }
            set { }
        }

        /// <summary>
        /// Each read opens a new scope, resolves IDBRepository from it and returns the version.
        /// Leaving the using block disposes the scope, and with it any scoped or transient
        /// repository the scope created.
        /// </summary>
        public long DBVersion
        {
            get
            {
                using (var scope = _serviceProvider.CreateScope())
                {
                    var repo = scope.ServiceProvider.GetRequiredService<IDBRepository>();
                    return repo.DBVersion_Get();
                }
            }
        }

        /// <summary>
        /// Uses the same storage and Xor steps as HostPrivateKey, but the bytes go through the RSA
        /// provider's public-key methods.
        /// </summary>
        public RsaKeyParameters ServerPublicKey
        {
            get
            {
                var base64Value = _dbSettingsRepository.Value_Get(_serverPublicKey, "");
                if (string.IsNullOrEmpty(base64Value))
                    return null;
                var fileEncryptedBytes = Convert.FromBase64String(base64Value);

                var decrypted1 = _obfusticationProvider.Xor(fileEncryptedBytes, _appSettings.SiteCode);
                var decrypted2 = _obfusticationProvider.Xor(decrypted1, _appSettings.InterfaceCode);

                return _rsaKeyProvider.PublicKeyFromBytes(decrypted2);
            }
            set
            {
                if (value == null)
                {
                    _dbSettingsRepository.Value_Set(_serverPublicKey, "");
                }
                else
                {
                    var fileBytes = _rsaKeyProvider.PublicKeyToBytes(value);

                    var encrypted1 = _obfusticationProvider.Xor(fileBytes, _appSettings.SiteCode);
                    var encrypted2 = _obfusticationProvider.Xor(encrypted1, _appSettings.InterfaceCode);

                    var base64Value = Convert.ToBase64String(encrypted2);
                    _dbSettingsRepository.Value_Set(_serverPublicKey, base64Value);
                }
            }
        }

        public int MonitoringTemperatureFrequencyMS
        {
            get
            {
                // 15000 is passed as the default. A stored 0 is returned as 0, and any other value
                // up to 10000, negatives included, is raised to 10000. So 5000 gives 10000 and
                // 20000 gives 20000.
                var result = _dbSettingsRepository.Value_Get(_monitoringTemperatureFrequencyMSKey, 15000);

                if (result == 0)
                    return 0;
                else if (result <= 10000)
                    return 10000;
                else
                    return result;
            }
            // The raw value is stored as given; the floor of 10000 is applied only when reading.
            set => _dbSettingsRepository.Value_Set(_monitoringTemperatureFrequencyMSKey, value);
        }

        public int MonitoringSystemFrequencyMS
        {
            get
            {
                // 60000*15 is 900000, passed as the default. A stored 0 stays 0, and any other
                // value up to 60000, negatives included, becomes 60000. So 30000 gives 60000 and
                // 120000 stays 120000.
                var result = _dbSettingsRepository.Value_Get(_monitoringSystemFrequencyMSKey, 60000*15);

                if (result == 0)
                    return 0;
                else if (result <= 60000)
                    return 60000;
                else
                    return result;
            }
            set => _dbSettingsRepository.Value_Set(_monitoringSystemFrequencyMSKey, value);
        }
    }
}

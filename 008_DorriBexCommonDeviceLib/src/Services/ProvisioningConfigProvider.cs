/*
 * Stores provisioning state for a device as string values in a settings repository and reads it
 * back on every access, with no caching. The connection string and host hash are kept as plain
 * strings, while both RSA keys are turned into bytes, passed through Obfusticate and stored as
 * Base64, and read back by the reverse steps. An empty stored value stands for "not set": key
 * getters return null for it, and setting a key to null stores an empty string.
 */
using Org.BouncyCastle.Crypto.Parameters;
using System;
using DorriBex.Common.DeviceLib.Attributes;
using DorriBex.Common.DeviceLib.Interfaces;
using DorriBex.Common.EncryptionLib.Interfaces;

namespace DorriBex.Common.DeviceLib.Services
{
    [ServiceLifeTimeMustBe(Microsoft.Extensions.DependencyInjection.ServiceLifetime.Scoped)]
    public class ProvisioningConfigProvider : IProvisioningConfig
    {
        readonly IDBSettingsRepository _dbSettingsRepository;
        readonly IRsaKeyProvider _rsaKeyProvider;
        readonly IApplicationObfusticationProvider _appObfusticationProvider;
        public ProvisioningConfigProvider(IDBSettingsRepository dbSettingsRepository, IRsaKeyProvider rsaKeyProvider, IApplicationObfusticationProvider appObfusticationProvider)
        {
            _dbSettingsRepository = dbSettingsRepository;
            _rsaKeyProvider = rsaKeyProvider;
            _appObfusticationProvider = appObfusticationProvider;
        }

        /// <summary>
        /// These are repository key names; the stored values for both RSA keys use the
        /// Obfusticate-then-Base64 form.
        /// </summary>
        const string _hostHashKey = "HostHash";
        const string _hostPrivateKey = "HostPrivateKey";
        const string _serverPublicKey = "ServerPublicKey";
        const string _iotConnectionKey = "IotConnection";

        public string HostHash
        {
            get
            {
                return _dbSettingsRepository.Value_Get(_hostHashKey, "");
            }
            set
            {
                _dbSettingsRepository.Value_Set(_hostHashKey, value);
            }
        }

        public string IotConnection
        {
            get
            {
                return _dbSettingsRepository.Value_Get(_iotConnectionKey, "");
            }
            set
            {
                _dbSettingsRepository.Value_Set(_iotConnectionKey, value);
            }
        }

        public string IotConnectionMasked
        {
            get
            {
                var r = _dbSettingsRepository.Value_Get(_iotConnectionKey, "");
                if (!string.IsNullOrEmpty(r))
                {
                    // The value is cut at the first "SharedAccessKey", case-insensitively. For
                    // example, "HostName=h;DeviceId=d;SharedAccessKey=k" becomes
                    // "HostName=h;DeviceId=d;". A value without that text is returned whole.
                    var i = r.IndexOf("SharedAccessKey", StringComparison.OrdinalIgnoreCase);
                    if (i >= 0)
                        r = r.Substring(0, i);

                }
                return r;
            }
        }
        public RsaKeyParameters ServerPublicKey
        {
            get
            {
                // The stored value is decoded and passed through Obfusticate, the same step the
                // setter applies before encoding. The round trip gives back the original bytes
                // only if that call undoes itself.
                string ba64 = _dbSettingsRepository.Value_Get(_serverPublicKey, "");
                if (string.IsNullOrEmpty(ba64))
                    return null;
                byte[] ba = Convert.FromBase64String(ba64);
                var r = _appObfusticationProvider.Obfusticate(ba);
                return _rsaKeyProvider.PublicKeyFromBytes(r);
            }

            set
            {
                // Null clears the key by storing an empty string, which the getter and
                // IsProvisioned both read as absent.
                if (value == null)
                {
                    _dbSettingsRepository.Value_Set(_serverPublicKey, "");
                }
                else
                {
                    byte[] b = _rsaKeyProvider.PublicKeyToBytes(value);
                    var r = _appObfusticationProvider.Obfusticate(b);
                    String bs64 = Convert.ToBase64String(r);
                    _dbSettingsRepository.Value_Set(_serverPublicKey, bs64);
                }
            }
        }
        /// <summary>
        /// This is true as soon as any non-empty connection string is stored.
        /// </summary>
        public bool ProvisionedForIot => !string.IsNullOrEmpty(IotConnection);
        /// <summary>
        /// SignCreate reads this key on every signed request. It returns null when nothing is
        /// stored.
        /// </summary>
        public RsaPrivateCrtKeyParameters HostPrivateKey
        {
            get
            {
                string ba64 = _dbSettingsRepository.Value_Get(_hostPrivateKey, "");
                if (string.IsNullOrEmpty(ba64))
                    return null;
                byte[] ba = Convert.FromBase64String(ba64);
                var r = _appObfusticationProvider.Obfusticate(ba);
                return _rsaKeyProvider.PrivateKeyFromBytes(r);
            }

            set
            {
                if (value == null)
                {
                    _dbSettingsRepository.Value_Set(_hostPrivateKey, "");
                }
                else
                {
                    byte[] b = _rsaKeyProvider.PrivateKeyToBytes(value);

                    var r = _appObfusticationProvider.Obfusticate(b);
                    String bs64 = Convert.ToBase64String(r);
                    _dbSettingsRepository.Value_Set(_hostPrivateKey, bs64);
                }
            }
        }
        /// <summary>
        /// This depends only on whether a server public key string is stored, not on the host key
        /// or the IoT connection. The setter ignores its value, so the state changes only through
        /// ServerPublicKey.
        /// </summary>
        public bool IsProvisioned
        {
            get
            {
                string ba64 = _dbSettingsRepository.Value_Get(_serverPublicKey, "");
                if (string.IsNullOrEmpty(ba64))
                    return false;
                return !string.IsNullOrEmpty(ba64);
            }
            set
            {
                //nop
            }
        }
    }
}

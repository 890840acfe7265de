/*
 * HTTP header names for tokens, client operating system, device and versions, culture and country,
 * and user identity.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Constants
{
    public static class Headers
    {
        public const string PreAuthToken = "X-PreAuthToken";
        public const string Os = "X-OS";
        public const string Culture = "X-Culture";
        public const string Country = "X-Country";
        public const string UserGuid = "X-UserGuid";
        public const string DeviceType = "X-DeviceType";
        public const string HWVersion = "X-HWVersion";
        public const string OSVersion = "X-OSVersion";
        public const string AppVersion = "X-AppVersion";
        /// <summary>
        /// Unlike the other names here, this one has no X- prefix.
        /// </summary>
        public const string UserRegistrationState = "User-Registration-State";
    }
}

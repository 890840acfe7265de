namespace DorriBex.Common.ZIULib.Constants
{
    /// <summary>
    /// The http endpoint constants
    /// </summary>
    public class Messaging
    {
        #region End Points

        /// <summary>
        /// Log Upload API
        /// </summary>
        public const string LogUpload_Endpoint = "/Logging/Importer/Interface";

        /// <summary>
        /// The EndPoint for importer provisioning
        /// </summary>
        public const string Provisioning_Endpoint = "/api/V1/Importer/Provisioning";

        /// <summary>
        /// The hash sync API for device settings
        /// </summary>
        public const string SettingSyncV1_Endpoint = "/api/V1/Importer/Settings/Sync";

        /// <summary>
        /// The hash sync API for parking events
        /// </summary>
        public const string EventHashSyncV1_Endpoint = "/api/V1/Importer/Hash/Event/Sync";

        /// <summary>
        /// The hash sync API for parking movements
        /// </summary>
        public const string MovementHashSyncV1_Endpoint = "/api/V1/Importer/Hash/Movement/Sync";

        /// <summary>
        /// The hash sync API for parking sessions
        /// </summary>
        public const string SessionHashSyncV1_Endpoint = "/api/V1/Importer/Hash/Session/Sync";

        /// <summary>
        /// The hash sync API for parking payments
        /// </summary>
        public const string PaymentHashSyncV1_Endpoint = "/api/V1/Importer/Hash/Payment/Sync";

        /// <summary>
        /// The data push API
        /// </summary>
        public const string DataPushV1_Endpoint = "/api/V1/Importer/Data/Push";

        /// <summary>
        /// The hash sync API for intercom statistics
        /// </summary>
        public const string IntercomStatisticHashSyncV1_Endpoint = "/api/V1/Importer/Hash/IntercomStatistic/Sync";
        #endregion

    }
}

/*
 * Lists relative endpoint paths for log upload, provisioning, query results and syncing. Sync has
 * fast, medium and slow tiers: V1 covers all three, V2 only medium, and V3 all three plus
 * provisioning.
 */
namespace DorriBex.Common.ZduLib.Constants;

public class Messaging
{
    /// <summary>
    /// Unlike every other path here, this one has no /api/Vn prefix.
    /// </summary>
    public const string LogUpload_Endpoint = "/Logging/Site/Door";

    public const string FastSyncV1_Endpoint = "/api/V1/Door/Sync/Fast";

    public const string MediumSyncV1_Endpoint = "/api/V1/Door/Sync/Medium";

    public const string MediumSyncV2_Endpoint = "/api/V2/Door/Sync/Medium";

    public const string SlowSyncV1_Endpoint = "/api/V1/Door/Sync/Slow";

    public const string Provisioning_Endpoint = "/api/V1/Door/Provisioning";

    public const string QueryResult_Endpoint = "/api/V1/Door/Query/Result";

    public const string ProvisioningV3_Endpoint = "/api/V3/Door/Provisioning";

    public const string FastSyncV3_Endpoint = "/api/V3/Door/Sync/Fast";

    public const string MediumSyncV3_Endpoint = "/api/V3/Door/Sync/Medium";

    public const string SlowSyncV3_Endpoint = "/api/V3/Door/Sync/Slow";
}

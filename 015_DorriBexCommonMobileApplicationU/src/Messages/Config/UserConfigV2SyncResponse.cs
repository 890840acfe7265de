/*
 * Sync response that specialises SyncResponseBase with UserConfigV2Details.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Config;

public class UserConfigV2SyncResponse : SyncResponseBase<UserConfigV2Details>;

/*
 * V1 medium sync reply with no fields beyond those it inherits.
 */
using Newtonsoft.Json;
using DorriBex.Common.ZduLib.Messages.Base;


namespace DorriBex.Common.ZduLib.Messages.DataV1;

[JsonObject("MedSyncRes1")]
public class MediumSyncV1ResponseMessage : DataPushResponseMessageBase
{
}

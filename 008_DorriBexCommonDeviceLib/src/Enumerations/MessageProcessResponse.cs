namespace DorriBex.Common.DeviceLib.Enumerations
{
  /// <summary>
  /// Server NACK/ACK processing responses to inbound messages
  /// </summary>
  public enum MessageProcessResponse
  {
    /// <summary>
    /// The numeric values are explicit, so keep them stable wherever they are stored or sent.
    /// </summary>
    Complete = 1, // Message is OK to remove from the queue / ACK
    Completed = Complete,
    Reject = 2, // Message failed validation, it needs to be rejected and things need fixing before it goes back to the server / NACK
    Abandon = 3, // Message has been processed OK but cannot be handled at this time, put it back and the server will try to redeliver it later / ACK but flagged for later
  }
}

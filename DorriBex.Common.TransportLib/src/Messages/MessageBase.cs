namespace DorriBex.Common.TransportLib.Messages;

/// <summary>
/// Base of every cloud message and of the data objects they carry.
/// </summary>
public abstract class MessageBase
{
}

public abstract class RequestMessageBase : MessageBase
{
}

public abstract class ResponseMessageBase : MessageBase
{
}

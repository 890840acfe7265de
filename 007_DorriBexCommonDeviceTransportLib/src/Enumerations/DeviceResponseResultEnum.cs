using System;

namespace DorriBex.Common.Device.TransportLib.Enumerations;

/// <summary>
/// Device response result
/// </summary>
public enum DeviceResponseResultEnum
{
    /// <summary>
    /// Everything fine
    /// </summary>
    Success = 0,

    /// <summary>
    /// Could not communicate with device
    /// </summary>
    TransportError = 1,

    /// <summary>
    /// Generic error
    /// </summary>
    GenericError = 2,

    /// <summary>
    /// Request is invalid
    /// </summary>
    RequestInvalid = 3,

    /// <summary>
    /// Object the request refers to was not found at the device/server side
    /// </summary>
    ObjectNotFound = 4,

    /// <summary>
    /// Permission was denied
    /// </summary>
    PermissionDenied = 5,

    /// <summary>
    /// The object that the client sent was invalid
    /// </summary>
    ObjectInvalid = 6
}

/*
 * Exposes validation errors as a dictionary mapping string keys to message strings.
 */
using System.Collections.Generic;

namespace DorriBex.Common.Mobile.TransportLib.Interfaces;

public interface IHasValidationErrors
{
    Dictionary<string, string> ValidationErrors { get; }
}

/*
 * Declares a contract for values read as a Guid and set from text.
 */
using System;

namespace DorriBex.CommonLib.Interfaces
{
    public interface IGuidTyped
    {
        Guid ToGuid();
        bool Bind(string value);
    }
}

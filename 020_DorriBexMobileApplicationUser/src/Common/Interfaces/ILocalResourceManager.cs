/*
 * Returns the list of available locales.
 */
using System.Collections.Generic;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface ILocalResourceManager
    {
        List<string> GetLocals();
    }
}

/*
 * Builds the embedded-resource name prefix, the assembly name followed by .DBUpdates.Scripts., for
 * finding update scripts.
 */
using System.Reflection;

namespace DorriBex.Device.ZIU.Entervo.DBUpdates
{
    public static class DBUpdateLocator
    {
        public static readonly string UpdatePrefix = typeof(DBUpdateLocator).Assembly.GetName().Name + ".DBUpdates.Scripts.";
    }
}

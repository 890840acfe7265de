using System.Reflection;

namespace DorriBex.Device.ZIU.Commend.DBUpdates
{
    public static class DBUpdateLocator
    {
        public static readonly string UpdatePrefix = typeof(DBUpdateLocator).Assembly.GetName().Name + ".DBUpdates.Scripts.";
    }
}

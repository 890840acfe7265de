/*
 * Holds a dotted prefix: assembly name, then DBUpdates, then Scripts.
 */
namespace DorriBex.Device.Zdu.DBUpdates;

public static class DBUpdateLocator
{
  public static readonly string UpdatePrefix = $"{typeof(DBUpdateLocator).Assembly.GetName().Name}.{nameof(DBUpdates)}.Scripts.";
}

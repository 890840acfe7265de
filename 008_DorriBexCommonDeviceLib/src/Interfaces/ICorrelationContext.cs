namespace DorriBex.Common.DeviceLib.Interfaces
{
  /// <summary>
  /// A scoped service for tracking correlations through the system.
  /// </summary>
  public interface ICorrelationContext
  {
    /// <summary>
    /// The correlation Id as it exists in this context. This is
    /// typically used when logging.
    /// </summary>
    string Id { get; }

#nullable disable
    /// <summary>
    /// Nullable checks are disabled here, so a null id is allowed through.
    /// </summary>
    void Id_Set(string newId);
#nullable restore
  }
}

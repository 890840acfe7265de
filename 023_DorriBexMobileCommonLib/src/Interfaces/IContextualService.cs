namespace DorriBex.Mobile.CommonLib.Interfaces;

/// <summary>
/// Marker of a service or model a screen registers for the screens it opens (IContextualServiceProvider).
/// </summary>
public interface IContextualService
{
}

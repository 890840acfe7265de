namespace DorriBex.CommonLib.DependencyInjection
{
    /// <summary>
    /// Marks a registered service whose Initialise method the dependency injector calls once the
    /// container is built. It is registered apart, so it never stands as a service's interface.
    /// </summary>
    [NotRegistrable]
    public interface IAutoInitialise
    {
    }
}

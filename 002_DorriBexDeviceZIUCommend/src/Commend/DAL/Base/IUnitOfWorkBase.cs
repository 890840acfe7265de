namespace DorriBex.Device.ZIU.Commend.Commend.DAL.Base
{
    /// <summary>
    /// A unit of work owns a database context and is disposed with it.
    /// </summary>
    public interface IUnitOfWorkBase : IDisposable
    {
    }
}

/*
 * Empty base class for the conversation data objects.
 */
namespace DorriBex.Device.ZIU.Commend.Commend.DAL.Base
{
    public abstract class DOBase
    {
    }
}

/*
 * Form kinds as long values with Unknown at 0; EndPoints converts these to guids when building
 * form image paths.
 */
namespace DorriBex.Common.Mobile.Application.UserLib.Enumerations
{
    public enum FormTypeEnum : long
    {
        Unknown = 0,
        
        Booking = 1,
        Permit = 2,
        EditJob = 3,
    }
}

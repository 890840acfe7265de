/*
 * Button kinds a toolbar slot can show, including plain, error and new-alert variants.
 */
namespace DorriBex.Mobile.Application.User.Common.Enumerations
{
    public enum ButtonTypeEnum
    {
        None,
        Menu,
        Back,
        SwitchOn,
        SwitchOff,
        SwitchOn_Error,
        SwitchOff_Error,
        Alert,
        AlertNew
    }
}

/*
 * Sets the toolbar heading and subheading, and picks the button kind shown on each side.
 */
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Interfaces
{
    public interface IToolBarProvider : IContextualService
    {
        void Heading_Set(string value);
        void HeadingSub_Set(string value);
        void ToolBar_LeftButton(ButtonTypeEnum buttonType);
        void ToolBar_RightButton(ButtonTypeEnum buttonType);
    }
}

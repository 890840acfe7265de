/*
 * Carries the heading, localised message, colour and icon for one alert panel, typed as
 * IContextualService so it can go wherever that interface is expected.
 */
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models.Localisation;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Models.Session
{
    public class SessionPanelModel : IContextualService
    {
        public LocalisedMessageModel Message { get; set; }
        public string Heading { get; set; } = "";
        public AlertColorEnum Color { get; set; }
        public AlertIconEnum Icon { get; set; }
    }
}

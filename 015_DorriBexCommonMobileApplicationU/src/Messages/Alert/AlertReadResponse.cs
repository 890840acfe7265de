/*
 * Response for reading an alert; it adds no members to MobileResponseMessageBase.
 */
using DorriBex.Common.Mobile.TransportLib.Messages.Base;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Alert
{
    public class AlertReadResponse : MobileResponseMessageBase;
}

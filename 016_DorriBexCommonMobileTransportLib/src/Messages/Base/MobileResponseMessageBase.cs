/*
 * Base for mobile responses; Result is a flags value, so outcomes can combine.
 */
using DorriBex.Common.Mobile.TransportLib.Enumerations;

namespace DorriBex.Common.Mobile.TransportLib.Messages.Base;

public class MobileResponseMessageBase
{
    public MobileResponseResultEnum Result { get; set; }
}

/*
 * Abstract base for submitted form values, holding the FormFieldGuid of its field plus a nullable
 * Error.
 */
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormValues
{
    public abstract class ValueMessageBase : MessageBase
    {
        public Guids.FormFieldGuid FieldGuid { get; set; }
        
        public string? Error { get; set; }
    }
}

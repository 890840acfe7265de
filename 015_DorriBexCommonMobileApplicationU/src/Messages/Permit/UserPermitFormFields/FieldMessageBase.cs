/*
 * Abstract base of each permit form field type, holding a FormFieldGuid plus Title and Error
 * strings. Both strings are empty rather than null until set.
 */
using System;
using Newtonsoft.Json;
using DorriBex.Common.TransportLib.Messages;

namespace DorriBex.Common.Mobile.Application.UserLib.Messages.Permit.UserPermitFormFields
{
    public abstract class FieldMessageBase : MessageBase
    {
        public Guids.FormFieldGuid Guid { get; set; }

        public string Title { get; set; } = "";
        public string Error { get; set; } = "";
    }
}

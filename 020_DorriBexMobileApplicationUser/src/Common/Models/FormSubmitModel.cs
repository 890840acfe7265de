/*
 * Holds what a form submission carries: its own guid, site and form guids, instruction and
 * completion text, and the submitted fields. Each string and the list start empty.
 */
using System.Collections.Generic;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Models.FormSubmitFields;

namespace DorriBex.Mobile.Application.User.Common.Models
{
    public class FormSubmitModel
    {
        public Guid Guid { get; set; }

        public SiteGuid SiteGuid { get; set; }

        public Guid FormGuid { get; set; }

        public string Instructions { get; set; } = "";

        public string CompleteMessage { get; set; } = "";

        public List<FieldSubmitModelBase> Fields { get; set; } = [];
    }
}

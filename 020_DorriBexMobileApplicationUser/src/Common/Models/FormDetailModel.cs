/*
 * Pairs a form guid with its field detail models; the list starts empty rather than null.
 */
using System.Collections.Generic;
using DorriBex.Mobile.Application.User.Common.Models.FormDetailFields;

namespace DorriBex.Mobile.Application.User.Common.Models {
    public class FormDetailModel
    {
        public Guid Guid { get; set; }

        public List<FieldDetailModelBase> Fields { get; set; } = new List<FieldDetailModelBase>();
    }
}

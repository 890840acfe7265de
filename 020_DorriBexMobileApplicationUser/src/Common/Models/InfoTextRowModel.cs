namespace DorriBex.Mobile.Application.User.Common.Models {
    /// <summary>
    /// A two-column row: a label and its value, with an optional phone number or e-mail address
    /// that a tap on the row opens. Empty means none.
    /// </summary>
    public class InfoTextRowModel : InfoTextModelBase {
        public string LeftText { get; set; } = "";
        public string RightText { get; set; } = "";
        public string Email { get; set; } = "";
        public string Phone { get; set; } = "";
    }
}

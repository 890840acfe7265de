/*
 * Info text entry holding a single text, empty by default.
 */
namespace DorriBex.Mobile.Application.User.Common.Models {
    public class InfoTextH1Model : InfoTextModelBase {
        public string Text {
            get;
            set;
        } = "";
    }
}

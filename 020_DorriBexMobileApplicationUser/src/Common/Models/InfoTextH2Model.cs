/*
 * Info text entry with a left text and a main text, both empty by default.
 */
namespace DorriBex.Mobile.Application.User.Common.Models {
    public class InfoTextH2Model : InfoTextModelBase {
        public string LeftText {
            get;
            set;
        } = "";

        public string Text {
            get;
            set;
        } = "";
    }
}

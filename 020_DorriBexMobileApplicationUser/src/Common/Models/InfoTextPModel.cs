/*
 * Info text entry holding text and a link string, both empty by default.
 */
namespace DorriBex.Mobile.Application.User.Common.Models {
    public class InfoTextPModel : InfoTextModelBase {
        public string Text {
            get;
            set;
        } = "";

        public string Link {
            get;
            set;
        } = "";
    }
}

/*
 * Empty common base for the InfoTextH1, H2, H3 and P models.
 */
namespace DorriBex.Mobile.Application.User.Common.Models {
    public class InfoTextModelBase {
    }
}

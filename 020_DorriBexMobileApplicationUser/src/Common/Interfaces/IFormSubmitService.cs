/*
 * The shared contract for filling in and submitting a form. It exposes the model, its page, its
 * display texts and the definition guid the form comes from. Image fields are uploaded on their
 * own by field guid, with progress shown in a view. Submit takes a callback the caller supplies to
 * reload its data.
 */
using System.Threading.Tasks;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IFormSubmitService
    {
        FormSubmitModel Model { get; }
        bool Reset();
        PageEnum Page { get; }
        string Text_Form_Instruction_Button { get; }
        string Text_Form_Heading { get; }
        string Text_Form_Popup_Cancel { get; }
        string Text_Form_Success_Button { get; }
        FormDefinitionGuid FormDefinitionGuid { get; }
        void Sync();
        Task<bool> Image_Upload(FormFieldGuid formFieldGuid, System.IO.Stream stream, IProgressView progressView);
        void Submit(ReloadData reloadData);
    }
    /// <summary>
    /// A parameterless callback passed to Submit.
    /// </summary>
    public delegate void ReloadData();
}

/*
 * Loads a submitted form by guid and exposes its model, page and heading. It also handles button
 * presses on the form.
 */
using System;
using System.Threading.Tasks;
using DorriBex.Common.Mobile.Application.UserLib.Guids;
using DorriBex.Mobile.Application.User.Common.Enumerations;
using DorriBex.Mobile.Application.User.Common.Models;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IFormDetailService
    {
        Task<bool> Load(FormGuid guid);
        FormDetailModel Model { get; }
        PageEnum Page { get; }
        string Text_Form_Heading { get; }

        /// <summary>
        /// The outcome comes back both as the task result and through completeAction, so a caller
        /// can use either path.
        /// </summary>
        Task<FormDetailActionResultEnum> Button_Pressed(Guid buttonGuid, Action<FormDetailActionResultEnum> completeAction);
    }
}

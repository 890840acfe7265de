/*
 * Image loading for forms, keyed either by a submitted form's guid or by a form definition's guid,
 * together with the form type and image guid. Each key kind has three overloads. Each longer
 * overload adds one optional callback: first one for when loading is needed, then one for failure.
 * Results are delivered to callbacks, not returned.
 */
using System;
using Android.Graphics;
using DorriBex.Common.Mobile.Application.UserLib.Enumerations;
using DorriBex.Common.Mobile.Application.UserLib.Guids;

namespace DorriBex.Mobile.Application.User.Common.Interfaces
{
    public interface IFormImageProvider
    {
        void LoadImage(FormGuid formGuid, FormTypeEnum formType, ImageGuid key, Action<Bitmap> onSuccess);
        void LoadImage(FormGuid formGuid, FormTypeEnum formType, ImageGuid key, Action<Bitmap> onSuccess, Action requiresLoading);
        void LoadImage(FormGuid formGuid, FormTypeEnum formType, ImageGuid key, Action<Bitmap> onSuccess, Action requiresLoading, Action onFail);
        void LoadImage(FormDefinitionGuid formGuid, FormTypeEnum formType, ImageGuid key, Action<Bitmap> onSuccess);
        void LoadImage(FormDefinitionGuid formGuid, FormTypeEnum formType, ImageGuid key, Action<Bitmap> onSuccess, Action requiresLoading);
        void LoadImage(FormDefinitionGuid formGuid, FormTypeEnum formType, ImageGuid key, Action<Bitmap> onSuccess, Action requiresLoading, Action onFail);

    }
}

using Android.Content;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.Common;
using DorriBex.Mobile.CommonLib.Abstractions.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Helpers
{
    /// <summary>
    /// Permission helper for devices before Android 10. Bluetooth needs no runtime permission there
    /// either, so it asks and answers as the Android 10 helper does.
    /// </summary>
    public class Android28PermissionsHelper : Android29PermissionsHelper
    {
        public Android28PermissionsHelper(IThreadManager threadManager, ITopicPublisher topicPublisher,
            IAlertViewFactory alertViewFactory, ILocalisationRepository localisationRepository,
            INativeSettingsManager nativeSettingsManager, Context appContext)
            : base(threadManager, topicPublisher, alertViewFactory, localisationRepository, nativeSettingsManager, appContext)
        {
        }
    }
}

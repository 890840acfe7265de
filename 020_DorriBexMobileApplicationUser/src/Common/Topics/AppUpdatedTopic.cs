/*
 * Topic message carrying a decimal LastVersion, set once at construction.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Topics {
    public class AppUpdatedTopic : ITopicMessage {
        public decimal LastVersion {
            get;
        }

        public AppUpdatedTopic(decimal lastVersion) {
            this.LastVersion = lastVersion;
        }
    }
}

/*
 * Topic message marking localisation as dirty. It carries Force and Truncate flags, both set once
 * in the constructor.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Topics {
    public class LocalisationDirtyTopic : ITopicMessage {
        public bool Force {
            get;
        }

        public bool Truncate {
            get;
        }

        public LocalisationDirtyTopic(bool force, bool truncate) {
            this.Force = force;
            this.Truncate = truncate;
        }
    }
}

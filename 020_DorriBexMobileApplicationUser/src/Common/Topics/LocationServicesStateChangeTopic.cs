/*
 * Sealed topic message carrying the new location services state, set once in the constructor and
 * read-only afterwards.
 */
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Mobile.Application.User.BusinessLib.Enumerations;

namespace DorriBex.Mobile.Application.User.Common.Topics {
    public sealed class LocationServicesStateChangeTopic : ITopicMessage {
        public LocationServicesStateEnum NewState {
            get;
        }

        public LocationServicesStateChangeTopic(LocationServicesStateEnum newState) {
            this.NewState = newState;
        }
    }
}

/*
 * Topic message marking bookings as dirty, with a Force flag fixed at construction.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Topics {
    public class BookingsDirtyTopic : ITopicMessage {
        public bool Force {
            get;
        }

        public BookingsDirtyTopic(bool force) {
            this.Force = force;
        }
    }
}

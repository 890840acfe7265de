/*
 * Sealed topic message pairing a guid with a query string; both are set in the constructor.
 */
using System;
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Common.Topics {
    public sealed class PhoneQueryTopic : ITopicMessage {
        public Guid Guid {
            get;
        }

        public string Query {
            get;
        }

        public PhoneQueryTopic(Guid guid, string query) {
            this.Guid = guid;
            this.Query = query;
        }
    }
}

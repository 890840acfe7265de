/*
 * Defines a topic message that carries no data beyond its type.
 */
using DorriBex.Common.TopicLib.Interfaces;

namespace DorriBex.Mobile.Application.User.Droid.Topics;

public class FormImageUpdateTopic : ITopicMessage;

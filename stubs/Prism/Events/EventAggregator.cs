// Stand-in for Prism's event aggregator: one event instance per type, subscribers called in order on the publisher's thread.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            if (!events.TryGetValue(typeof(TEventType), out var existing))
            {
                existing = new TEventType();
                events.Add(typeof(TEventType), existing);
            }

            return (TEventType)existing;
        }
    }

    public abstract class EventBase
    {
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            // A handler may subscribe while the event runs; it is called from the next publish on.
            foreach (var subscriber in subscribers.ToArray())
            {
                subscriber(payload);
            }
        }
    }
}

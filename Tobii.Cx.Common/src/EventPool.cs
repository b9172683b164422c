using System;
using System.Collections.Generic;
using System.Threading;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// Holds the event handlers that clients subscribe under a key, and posts events to the
    /// handlers of the event's key.
    /// </summary>
    /// <typeparam name="TKey">The kind of key the events are subscribed by.</typeparam>
    public class EventPool<TKey>
    {
        private readonly Dictionary<TKey, List<EventHandler<EventArgs>>> _handlers = new Dictionary<TKey, List<EventHandler<EventArgs>>>();
        private readonly object _lockObject = new object();

        /// <summary>
        /// True when no handler is subscribed.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                lock (_lockObject)
                {
                    return _handlers.Count == 0;
                }
            }
        }

        /// <summary>
        /// Adds a handler for the events posted under the key; it receives those of them that are of its type.
        /// </summary>
        public void Subscribe<TEventArgs>(TKey key, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs
        {
            lock (_lockObject)
            {
                List<EventHandler<EventArgs>> handlers;
                if (!_handlers.TryGetValue(key, out handlers))
                {
                    handlers = new List<EventHandler<EventArgs>>();
                    _handlers.Add(key, handlers);
                }
                handlers.Add((sender, args) =>
                {
                    if (args is TEventArgs)
                    {
                        handler(sender, (TEventArgs)args);
                    }
                });
            }
        }

        /// <summary>
        /// Removes every handler.
        /// </summary>
        public void Clear()
        {
            lock (_lockObject)
            {
                _handlers.Clear();
            }
        }

        /// <summary>
        /// Calls the handlers of the key with the event.
        /// </summary>
        /// <param name="key">The key the event is posted under.</param>
        /// <param name="sender">The sender handed to the handlers.</param>
        /// <param name="args">The event.</param>
        /// <param name="postAsync">True to call the handlers on a thread of the pool, false to call them on this thread.</param>
        public void PostEvent(TKey key, object sender, EventArgs args, bool postAsync)
        {
            EventHandler<EventArgs>[] handlers;
            lock (_lockObject)
            {
                List<EventHandler<EventArgs>> subscribed;
                if (!_handlers.TryGetValue(key, out subscribed))
                {
                    return;
                }
                handlers = subscribed.ToArray();
            }

            if (postAsync)
            {
                ThreadPool.QueueUserWorkItem(state => Fire(handlers, sender, args));
            }
            else
            {
                Fire(handlers, sender, args);
            }
        }

        private static void Fire(IEnumerable<EventHandler<EventArgs>> handlers, object sender, EventArgs args)
        {
            foreach (EventHandler<EventArgs> handler in handlers)
            {
                handler(sender, args);
            }
        }
    }
}

// Stand-in for the outside library EventMessenger: hands messages to their registered handlers.
using System;
using System.Collections.Generic;

namespace EventMessenger
{
    /// <summary>
    /// Sends each message to every handler registered for its type.
    /// </summary>
    public class Messenger
    {
        private readonly Dictionary<Type, List<Delegate>> _handlers = new Dictionary<Type, List<Delegate>>();

        public static Messenger Instance { get; } = new Messenger();

        public void Register<T>(Action<T> handler)
        {
            if (!_handlers.TryGetValue(typeof(T), out var handlers))
            {
                _handlers[typeof(T)] = handlers = new List<Delegate>();
            }

            handlers.Add(handler);
        }

        public void Send<T>(T message)
        {
            if (_handlers.TryGetValue(typeof(T), out var handlers))
            {
                foreach (Action<T> handler in handlers)
                {
                    handler(message);
                }
            }
        }
    }
}

/*
 * Routes messages by their static type: Subscribe files each handler under typeof(T) in one
 * dictionary, and Publish calls every handler filed under the same T, in subscription order; with
 * none filed, Publish does nothing. Handlers are never removed, and one subscribed twice runs
 * twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedLib.Messages
{
    /// <summary>
    /// Verteilt Nachrichten (EinwirkungenChangedEvent, ApplicationClosingEvent) an die Abonnenten ihres Typs.
    /// </summary>
    public class EventAggregator
    {
        public static EventAggregator Instance { get; } = new EventAggregator();

        private readonly Dictionary<Type, List<Delegate>> abonnenten = new Dictionary<Type, List<Delegate>>();

        public void Subscribe<T>(Action<T> action)
        {
            if (!abonnenten.ContainsKey(typeof(T)))
            {
                abonnenten[typeof(T)] = new List<Delegate>();
            }
            abonnenten[typeof(T)].Add(action);
        }

        public void Publish<T>(T nachricht)
        {
            if (abonnenten.ContainsKey(typeof(T)))
            {
                // ToList copies the handlers first, so a handler may Subscribe during Publish
                // without breaking the loop; the new handler runs from the next Publish on.
                foreach (Action<T> action in abonnenten[typeof(T)].ToList())
                {
                    action(nachricht);
                }
            }
        }
    }
}

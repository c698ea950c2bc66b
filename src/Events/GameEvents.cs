/*
 * Static publish-subscribe hub keyed by event type string. Listeners register per type, and
 * DispatchEvent calls each listener of the event's Type in the order they were added.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Events {
    public static class GameEvents {
        /// <summary>
        /// A list is created on first lookup, even by RemoveListener or DispatchEvent. Duplicates
        /// are allowed, so a listener added twice runs twice per dispatch.
        /// </summary>
        private static readonly Dictionary<string, List<Action<Event>>> _typeToListeners = new Dictionary<string, List<Action<Event>>>();

        public static void AddListener(string type, Action<Event> listener) {
            var listeners = GetListeners(type);
            listeners.Add(listener);
        }

        public static void RemoveListener(string type, Action<Event> listener) {
            var listeners = GetListeners(type);
            listeners.Remove(listener);
        }

        public static void DispatchEvent(Event e) {
            // The copy lets listeners add or remove listeners during dispatch; those changes take
            // effect from the next dispatch.
            var listeners = new List<Action<Event>>(GetListeners(e.Type));
            for (int i = 0; i < listeners.Count; ++i) {
                listeners[i](e);
            }
        }

        private static List<Action<Event>> GetListeners(string type) {
            if (_typeToListeners.ContainsKey(type)) {
                return _typeToListeners[type];
            } else {
                var listeners = new List<Action<Event>>();
                _typeToListeners.Add(type, listeners);
                return listeners;
            }
        }
    }
}

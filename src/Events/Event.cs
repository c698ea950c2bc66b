using System;
using UnityEngine;

namespace Events {
    /// <summary>
    /// Base of all bus messages; Type is the key GameEvents uses to pick listeners.
    /// </summary>
    public class Event {
        /// <summary>
        /// Type of the event.
        /// </summary>
        public string Type { get; protected set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Events.Event"/> class.
        /// </summary>
        /// <param name="type">Type.</param>
        public Event(string type) {
            Type = type;
        }
    }
}

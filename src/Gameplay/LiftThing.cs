/*
 * Declares an empty component with an empty public constructor.
 */
using UnityEngine;

namespace Gameplay {
    public class LiftThing : MonoBehaviour {

        public LiftThing () {
        }
    }
}

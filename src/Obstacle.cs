/*
 * Raises the obstacle-hit event once, on the first collision or trigger entry.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

    bool alreadySent;

    void OnCollisionEnter(Collision collision) {
        if (!alreadySent) {
            // Set before raising, so any later contact of either kind is ignored.
            alreadySent = true;
            GameEvents.HitObstacle ();
        }
    }

    void OnTriggerEnter(Collider col) {
        if (!alreadySent) {
            alreadySent = true;
            GameEvents.HitObstacle ();
        }
    }

}

/*
 * Forwards the engine's trigger enter and exit messages to subscribers as events, passing this
 * object and the other collider; with no subscribers a message is ignored.
 */
using UnityEngine;

// Hands this object's trigger messages on as events.
public class ColliderEventComponent : MonoBehaviour {

    public delegate void TriggerEvent(GameObject go, Collider other);

    public event TriggerEvent onTriggerEnter;
    public event TriggerEvent onTriggerExit;

    void OnTriggerEnter(Collider other) {
        if (onTriggerEnter != null)
            onTriggerEnter(gameObject, other);
    }

    void OnTriggerExit(Collider other) {
        if (onTriggerExit != null)
            onTriggerExit(gameObject, other);
    }

}

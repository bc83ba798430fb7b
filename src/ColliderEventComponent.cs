using UnityEngine;

//碰撞事件转发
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

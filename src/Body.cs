/*
 * Raises HitVolcano with the other object when a trigger collider on the "volcano" layer enters
 * this body's trigger.
 */
using UnityEngine;

public class Body : MonoBehaviour {

    public delegate void HitVolcanoHandler(GameObject volcano);
    public event HitVolcanoHandler HitVolcano;

    void OnTriggerEnter2D (Collider2D collider) {

        // Volcano colliders that are not triggers are ignored.
        if (collider.gameObject.layer == LayerMask.NameToLayer("volcano") && collider.isTrigger) {
            HitVolcano(collider.gameObject);
        }
    }
}

/*
 * Raises HitGround to subscribers when the hammer's circle collider hits something; other
 * colliders on the hammer raise nothing.
 */
using UnityEngine;

public partial class Hammer : MonoBehaviour
{
    public event HitGroundHandler HitGround;

    public event HitGemHandler HitGem;

    private void Start() {
    }

    private void Update() {
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        // otherCollider is this object's own collider in the contact, so only the circle shape
        // counts.
        if (collision.otherCollider is CircleCollider2D) {
            HitGround(collision);
        }
    }

    private void OnTriggerExit2D(Collider2D collider) {
    }
}

public partial class Hammer
{
    public delegate void HitGroundHandler(Collision2D collision);
    public delegate void HitGemHandler(GameObject gem);
    public Collider2D trigger;
}

public partial class Hammer : global::UnityEngine.MonoBehaviour
{
    public event global::Hammer.HitGroundHandler HitGround;

    public event global::Hammer.HitGemHandler HitGem;

    private void Start() {
    }

    private void Update() {
    }

    private void OnCollisionEnter2D(global::UnityEngine.Collision2D collision) {
        // Only contacts on this object's CircleCollider2D count as ground hits. HitGround has no
        // null check, so a handler must be subscribed before the first such contact.
        if (collision.otherCollider is global::UnityEngine.CircleCollider2D) {
            this.HitGround(collision);
        }
    }

    private void OnTriggerExit2D(global::UnityEngine.Collider2D collider) {
    }
}

public partial class Hammer
{
    public delegate void HitGroundHandler(global::UnityEngine.Collision2D collision);
    public delegate void HitGemHandler(global::UnityEngine.GameObject gem);
    public global::UnityEngine.Collider2D trigger;
}

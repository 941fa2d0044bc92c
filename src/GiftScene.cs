public partial class GiftScene : global::UnityEngine.MonoBehaviour
{
    private void Start() {
        global::GlobalManager.sfx.PlaySound("0hammerHit");
    }

    private void OnEnable() {
        // This runs on each enable, so the gift appears again every time the scene object is
        // re-enabled. The sound in Start plays only once.
        this.gift.GetComponent<global::UnityEngine.Animator>().SetTrigger("appear");
    }
}

public partial class GiftScene
{
    public global::UnityEngine.GameObject gift;
}

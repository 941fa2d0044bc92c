/*
 * Plays a sound on first start and triggers the gift's appear animation on every enable.
 */
using UnityEngine;

public partial class GiftScene : MonoBehaviour
{
    private void Start() {
        GlobalManager.sfx.PlaySound("0hammerHit");
    }

    private void OnEnable() {
        gift.GetComponent<Animator>().SetTrigger("appear");
    }
}

public partial class GiftScene
{
    public GameObject gift;
}

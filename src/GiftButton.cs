public partial class GiftButton : global::UnityEngine.MonoBehaviour
{
    public void SetGiftAvailable(global::System.Boolean giftAvailable) {
        this.iconGiftSmall.SetActive(!giftAvailable);
        this.iconGiftAvailable.SetActive(giftAvailable);
        // The Button and EventTrigger are both disabled while no gift is ready, so taps do
        // nothing.
        this.GetComponent<global::UnityEngine.UI.Button>().enabled = giftAvailable;
        this.GetComponent<global::UnityEngine.EventSystems.EventTrigger>().enabled = giftAvailable;
        this.GetComponentInChildren<global::UnityEngine.UI.Text>(true).gameObject.SetActive(false);
    }
}

public partial class GiftButton
{
    public global::UnityEngine.GameObject iconGiftSmall, iconGiftAvailable;
}

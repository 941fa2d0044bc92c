/*
 * Switches the gift button between a waiting look and a ready, clickable look.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class GiftButton : MonoBehaviour
{
    public void SetGiftAvailable(bool giftAvailable) {
        iconGiftSmall.SetActive(!giftAvailable);
        iconGiftAvailable.SetActive(giftAvailable);
        GetComponent<Button>().enabled = giftAvailable;
        GetComponent<EventTrigger>().enabled = giftAvailable;
        // The first child Text, found even when inactive, is hidden in both states.
        GetComponentInChildren<Text>(true).gameObject.SetActive(false);
    }
}

public partial class GiftButton
{
    public GameObject iconGiftSmall, iconGiftAvailable;
}

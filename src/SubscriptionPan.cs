/*
 * Holds a reference to a button's Text label; it has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubscriptionPan : MonoBehaviour
{
    public Text buttonText;
}

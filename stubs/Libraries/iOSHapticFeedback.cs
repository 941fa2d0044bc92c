// Stand-in for the iOSHapticFeedback plugin (the Taptic Engine): logs and records the last feedback; not the plugin's code.
using UnityEngine;

public class iOSHapticFeedback
{
    public enum iOSFeedbackType { SelectionChange, ImpactLight, ImpactMedium, ImpactHeavy, Success, Warning, Failure }
    public static iOSHapticFeedback Instance { get; } = new iOSHapticFeedback();
    public iOSFeedbackType? lastType;
    public int triggers;
    public void Trigger(iOSFeedbackType type) { lastType = type; triggers++; Debug.Log("[iOSHapticFeedback] " + type); }
}

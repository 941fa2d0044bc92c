/*
 * Draws a debug button for each haptic feedback type that triggers that feedback when clicked.
 */
using UnityEngine;

public class iOSHapticFeedbackExample : MonoBehaviour
{
	private void OnGUI()
	{
		// Covers the type values 0 to 6; the buttons are spaced 60 pixels apart.
		for (int i = 0; i < 7; i++)
		{
			if (GUI.Button(new Rect(0f, i * 60, 300f, 50f), "Trigger " + (iOSHapticFeedback.iOSFeedbackType)i))
			{
				iOSHapticFeedback.Instance.Trigger((iOSHapticFeedback.iOSFeedbackType)i);
			}
		}
	}
}

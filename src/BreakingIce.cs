/*
 * Marks ice as broken and plays its "break" animation trigger when an Animator is present.
 */
using UnityEngine;

public partial class BreakingIce : MonoBehaviour
{
	public delegate void BreakHandler();
	public static event BreakHandler Break;

	public void Shake () {
		if(GetComponent<Animator>()) {
			GetComponent<Animator>().SetTrigger("break");
		}
		broken = true;

	}

	/// <summary>
	/// Cancels LeanTween tweens on this object so none run after it is gone.
	/// </summary>
	void OnDestroy () {
		LeanTween.cancel(gameObject);
	}

	/// <summary>
	/// Removes the whole GameObject, not just this component.
	/// </summary>
	void Destroy () {
		Destroy (gameObject);
	}
}

public partial class BreakingIce
{
    public bool broken;
}

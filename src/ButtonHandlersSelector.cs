/*
 * Scene button handlers that play button sounds through GlobalManager.sfx and return to
 * GamePlayScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class ButtonHandlersSelector : MonoBehaviour {

	void Start () {
		// Runs the "FadeOut" animation on the fader when one is assigned; without a fader, the
		// scene simply starts.
		if(fader) {
			fader.SetActive(true);
			fader.GetComponent<Animator>().Play("FadeOut");
		}
	}

	public void OnButtonDown () {
		GlobalManager.sfx.PlaySound("buttonDown");
	}

	public void OnButtonUp () {
		GlobalManager.sfx.PlaySound("buttonUp");
	}

	public void OnRoulette () {
		
	}

	public void OnBuy () {
		
	}

	public void OnBack () {
		SceneManager.LoadScene("GamePlayScene");
	}
}

public partial class ButtonHandlersSelector
{
    public GameObject fader;
}

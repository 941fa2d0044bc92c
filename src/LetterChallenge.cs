/*
 * Drives the word-challenge panel. Each time the panel is enabled, it fills the full word, the
 * unlocked prefix and the reward from saved progress. ShowUnlockLetter activates the panel and
 * starts a coroutine. ShowUnlockWord logs completion, saves the time and runs a grow-then-shrink
 * tween that hides the panel and score text until it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class LetterChallenge : MonoBehaviour
{
	private void OnEnable()
	{
		transparentText.text = GlobalManager.GetInstance().words[ObscuredPrefs.GetInt("wordUnlocked")];
		// Shows the first letterUnlocked characters. For example, with the word "SNOW" and
		// letterUnlocked 2, this shows "SN". Substring throws if the count exceeds the word
		// length.
		yellowText.text = GlobalManager.GetInstance().words[ObscuredPrefs.GetInt("wordUnlocked")].Substring(0, ObscuredPrefs.GetInt("letterUnlocked"));
		// The reward is indexed by the word's length, so wordReward needs an entry for every word
		// length used.
		rewardText.text = "+" + GlobalManager.GetInstance().wordReward[GlobalManager.GetInstance().words[ObscuredPrefs.GetInt("wordUnlocked")].Length];
	}

	public void ShowUnlockLetter()
	{
		// If the panel was inactive, this activation runs OnEnable first, which refreshes the
		// texts before the coroutine starts.
		gameObject.SetActive(true);
		StartCoroutine("UnlockLetterRoutine");
	}

	private IEnumerator UnlockLetterRoutine()
	{
		yield break;
	}

	public void ShowUnlockWord()
	{
		Amplitude.Instance.logEvent("word_completed", new Dictionary<string, object>
		{
			{
				"word_number",
				ObscuredPrefs.GetInt("wordUnlocked")
			}
		});
		// The time is stored as a local Windows file time, which counts 100-nanosecond ticks since
		// 1601.
		ObscuredPrefs.SetLong("lastWordTime", DateTime.Now.ToFileTime());
		// Captured so the final callback can put the panel back at its starting position.
		Vector3 defPos = transform.position;
		Camera.main.GetComponent<LevelManager>().scoreText.gameObject.SetActive(false);
		// Scales up to 1.7 over one second, then down to zero over two seconds, so the panel
		// resets only after three seconds.
		LeanTween.scale(gameObject, Vector3.one * 1.7f, 1f).setEaseInOutQuad().setOnComplete(delegate()
		{
			LeanTween.scale(gameObject, Vector3.zero, 2f).setEaseInOutQuad().setOnComplete(delegate()
			{
				// Restoring the scale lets the next activation show the panel at normal size.
				gameObject.transform.localScale = Vector3.one;
				gameObject.SetActive(false);
				transform.position = defPos;
				Camera.main.GetComponent<LevelManager>().scoreText.gameObject.SetActive(true);
			});
		});
		StartCoroutine("UnlockWordRoutine");
	}

	private IEnumerator UnlockWordRoutine()
	{
		yield break;
	}
}

public partial class LetterChallenge
{
	public UnityEngine.UI.Text transparentText, yellowText, rewardText;
}

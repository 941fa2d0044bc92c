/*
 * At start, looks up the letter challenge panel and the currently unlocked word. It then hands
 * letter-unlock requests to that panel and destroys its own GameObject on disappear.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Letter : MonoBehaviour
{
	private void Start()
	{
		letterChallenge = Camera.main.GetComponent<UIManager>().letterChallenge.GetComponent<LetterChallenge>();
		// The saved wordUnlocked value picks the word, so it must be a valid index into words.
		word = GlobalManager.GetInstance().words[ObscuredPrefs.GetInt("wordUnlocked")];
		StartCoroutine("Blink");
	}

	private IEnumerator Blink()
	{
		yield break;
	}

	private void ShowUnlockLetter()
	{
		letterChallenge.ShowUnlockLetter();
	}

	private void OnDisappear()
	{
		Destroy(gameObject);
	}

	private string word;

	private LetterChallenge letterChallenge;
}

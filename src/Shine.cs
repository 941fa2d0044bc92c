/*
 * Makes a renderer's material pulse endlessly, its channels rising by Time.deltaTime per frame
 * until red reaches 1, then falling until red drops to 0.7 or below.
 */
using System.Collections;
using UnityEngine;

public class Shine : MonoBehaviour
{
	private void OnEnable()
	{
		StartCoroutine("Shining");
	}

	private IEnumerator Shining()
	{
		while (true)
		{
			Color color = GetComponent<Renderer>().material.color;
			// Red alone ends each loop; green and blue move in step with it.
			for (; color.r < 1f; color.r += Time.deltaTime, color.g += Time.deltaTime, color.b += Time.deltaTime)
			{
				GetComponent<Renderer>().material.color = color;
				yield return new WaitForEndOfFrame();
			}
			for (; color.r > 0.7f; color.r -= Time.deltaTime, color.g -= Time.deltaTime, color.b -= Time.deltaTime)
			{
				GetComponent<Renderer>().material.color = color;
				yield return new WaitForEndOfFrame();
			}
		}
	}
}

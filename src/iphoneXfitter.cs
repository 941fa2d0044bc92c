/*
 * Unity runs this component's Awake once on load, and the method has no body.
 */
using UnityEngine;

public class iphoneXfitter : MonoBehaviour
{
	private void Awake()
	{
	}
}

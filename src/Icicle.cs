/*
 * Sends each 2D collision or trigger entry on this icicle to one static Hit event, passing the
 * other collider and this icicle's GameObject.
 */
using UnityEngine;

public partial class Icicle : MonoBehaviour
{
	/// <summary>
	/// Static, so every icicle shares one subscriber list.
	/// </summary>
	public static event HitHandler Hit;

	private void OnCollisionEnter2D(Collision2D collision)
	{
		Hit(collision.collider, gameObject);
	}

	private void OnTriggerExit2D(Collider2D collider)
	{
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		Hit(collider, gameObject);
	}
}

public partial class Icicle
{
	public delegate void HitHandler(Collider2D collider, GameObject icicle);
}

/*
 * Pooled object that deactivates itself a set time after each activation, moving back under its
 * pool's transform.
 */
using UnityEngine;
using EZObjectPools;

[AddComponentMenu("EZ Object Pools/Pooled Objects/Timed Disable")]
public partial class TimedDisable : PooledObject
{
	//---------------------------------/
	//----------MonoBehavior-----------/
	//---------------------------------/

	// Use this for initialization
	void OnEnable()
	{
		// Reset on every enable, so a reused object gets its full lifetime again.
		this.timer = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.timer += Time.deltaTime;
		
		if(this.timer > this.DisableTime)
		{
			gameObject.transform.parent = this.ParentPool.transform;
            gameObject.SetActive(false);
		}
	}
}

public partial class TimedDisable
{
	float timer;
	public float DisableTime = 1;
}

/*
 * Deactivating the object, through Disable or any other way, triggers OnDisable, which moves it to
 * the origin and returns it to ParentPool's available objects.
 */
using UnityEngine;

namespace EZObjectPools 
{
	[AddComponentMenu("EZ Object Pools/Pooled Object")]
	public partial class PooledObject : MonoBehaviour 
	{
		public virtual void Disable()
		{
			gameObject.SetActive(false);
		}

		void OnDisable()
		{
			// Move to world origin
			transform.position = Vector3.zero;

			// This uses Unity's null check, so an unassigned or destroyed pool falls through to
			// the warning branch.
			if (ParentPool)
				ParentPool.AddToAvailableObjects(gameObject);

			
			else //No Parent Pool
				Debug.LogWarning("PooledObject " + gameObject.name + " does not have a parent pool. If this occurred during a scene transition, ignore this. Otherwise reoprt to developer.");
		}
	}
}

namespace EZObjectPools
{
	public partial class PooledObject
	{
		public EZObjectPool ParentPool;
	}
}

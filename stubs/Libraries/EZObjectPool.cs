// Stand-in for the EZ Object Pools asset's pool component: keeps the list of objects returned to it; not the asset's code.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools
{
    public class EZObjectPool : MonoBehaviour
    {
        public List<GameObject> AvailableObjects = new List<GameObject>();
        public void AddToAvailableObjects(GameObject obj) { if (!AvailableObjects.Contains(obj)) AvailableObjects.Add(obj); }
    }
}

// Stand-in for the Realistic Car Controller (RCC) components the car-parking scripts use: plain state, no vehicle physics; not RCC's code.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true, engineRunning = true;
    public float speed;
}

public class RCC_UIDashboardButton : MonoBehaviour
{
    public int clicks;
    public void OnClicked() { clicks++; Debug.Log("[RCC] dashboard button " + name + " clicked"); }
}

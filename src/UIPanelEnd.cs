/*
 * Stacks the active notification objects into a vertical column centred on zero, then starts a
 * show or hide coroutine. Both coroutines only wait zero seconds.
 */
using UnityEngine;
using System.Collections;

public partial class UIPanelEnd : MonoBehaviour {

	void Start () {
	
	}



	public void ShowNotifications()
	{

		activeNotifIndex=0;


		// Counting the active entries first lets the loop below centre the column.
		int notifnumber=0;
		foreach(GameObject notif in notifications)	
		{
			if(notif.activeSelf)
			{
				notifnumber++;
			}
		}
		
		for(int i=0;i<notifications.Length;i++)
		{
			GameObject notif=notifications[i];

			if(notif.activeSelf)
			{
				// With 3 active entries and a spacing of 100, y becomes -100, 0 and 100. Inactive
				// entries keep their positions.
				notif.transform.localPosition=new Vector3(2500, -distBetweenNotif*(notifnumber-1)/2.0f+distBetweenNotif*activeNotifIndex  , 0);
				activeNotifIndex++;
			}
		}


		// Resets both counters so that the coroutine starts from the first notification.
		notifIndex=0;
		activeNotifIndex=0;
	StartCoroutine("ShowNotificationsRoutine");



	}


	IEnumerator ShowNotificationsRoutine()
	{
		yield return new WaitForSeconds(0);
	}

	
	public void HideNotifications()
	{
		notifIndex=0;
		activeNotifIndex=0;
		StartCoroutine("HideNotificationsRoutine");
	}


	IEnumerator HideNotificationsRoutine()
	{
		yield return new WaitForSeconds(0);
	}


}

public partial class UIPanelEnd
{
	public GameObject[] notifications;
	public float distBetweenNotif = 100;
	int activeNotifIndex, notifIndex;
}

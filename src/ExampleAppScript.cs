using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Video;
	
public partial class ExampleAppScript : MonoBehaviour
{
	
	/// <summary>
	/// The three lists must exist before CreatePlacements runs, because it only adds to them and
	/// the click handlers only read them.
	/// </summary>
	void Awake()
	{
		// initialize the containers for the different placements created
		myNativePlacements = new List<GPCPlacement>();
		myFullscreenPlacements = new List<GPCPlacement>();
		mySquareVideoPlacements = new List<GPCPlacement>();

		// set the Logs behavior inside the plugin
		GPCLogs.SetLevel(GPCLogs.LogLevel.DEBUG);

		// Initialize Crosspromo
		ExampleAdsDelegate adsDelegate = new ExampleAdsDelegate(this);
		crosspromo.Init(adsDelegate);
	}

	/// <summary>
	/// A placement whose creation returns null is skipped, so clicks for that name later find
	/// nothing and do nothing. The indicator turns green even if some or all placements failed.
	/// </summary>
	public void CreatePlacements()
	{
		string[] nativePlacements = {
			"homescreen",
			"endgame"
		};
		string[] fullscreenPlacements = {
			"appstart",
			"gamestart",
			"newgame",
			"gameend"
		};
		string[] squareVideoPlacements = {
			"homescreen_square"
		};

		for (int i = 0; i < nativePlacements.Length; i++)
		{
			string placementName = nativePlacements[i];
			GPCPlacement placement = crosspromo.CreateNativePlacement(placementName);
			if (placement != null)
				myNativePlacements.Add(placement);
		}

		for (int i2 = 0; i2 < fullscreenPlacements.Length; i2++)
		{
			string placementName = fullscreenPlacements[i2];
			GPCPlacement placement = crosspromo.CreateFullscreenPlacement(placementName);
			if (placement != null)
				myFullscreenPlacements.Add(placement);
		}

		for (int i3 = 0; i3 < squareVideoPlacements.Length; i3++)
		{
			string placementName = squareVideoPlacements[i3];
			GPCPlacement placement = crosspromo.CreateSquareVideoPlacement(placementName);
			if (placement != null)
				mySquareVideoPlacements.Add(placement);
		}

		// Mark the ready Indicator green because the CrosspromoDemo is initialized!
		readyIndicator.color = new Color(0.0f, 1.0f, 0.0f);
	}

	/// <summary>
	/// String.Equals(string) is ordinal and case-sensitive. Only the first matching placement is
	/// shown, and an unknown name does nothing.
	/// </summary>
	public void onFullscreenClick(string placementName)
	{
		for (int i = 0; i < myFullscreenPlacements.Count; i++)
		{
			if (myFullscreenPlacements[i].GetName().Equals(placementName))
			{
				crosspromo.ShowInterstitial(myFullscreenPlacements[i]);
				return;
			}
		}
	}

	public void onNativeClick(string placementName)
	{
		for (int i = 0; i < myNativePlacements.Count; i++)
		{
			if (myNativePlacements[i].GetName().Equals(placementName))
			{
				ShowNativeBanner(myNativePlacements[i]);
				return;
			}
		}
	}

	/// <summary>
	/// Asks for one native ad. The callback reads appInfos[0], so it relies on at least one entry
	/// being returned.
	/// </summary>
	private void ShowNativeBanner(GPCPlacement nativePlacement)
	{
		// Call GetNativeInfos to get Nativess from the server
		crosspromo.GetNativeInfos(nativePlacement, 1, delegate (GPCPlacement askedPlacement, List<GPCPlacement.AppInfos> appInfos) {
			
			// register callback to banners
			nativeIcon.GetComponent<Button>().onClick.RemoveAllListeners();
			// Listeners are cleared first so repeated shows don't stack handlers; otherwise one
			// click would fire HandleNativeClick once per earlier show.
			nativeIcon.GetComponent<Button>().onClick.AddListener(() => { 
				crosspromo.HandleNativeClick(appInfos[0]);
			});
			// optional: set banners assets

			nativeIcon.sprite = appInfos[0].icon;
			nativeTitle.text = appInfos[0].title;
			nativeDescription.text = appInfos[0].description;
		});
	}

	/// <summary>
	/// Three matches the left, center and right banner slots; extra entries would have nowhere to
	/// go.
	/// </summary>
	public void onMultipleNativeClick(string placementName)
	{
		// Number of nativess you want to ask to the server
		int nativeCount = 3;
		for (int i = 0; i < myNativePlacements.Count; i++)
		{
			if (myNativePlacements[i].GetName().Equals(placementName))
			{
				ShowNativeBanners(myNativePlacements[i], nativeCount);
				return;
			}
		}
	}

	private void ShowNativeBanners(GPCPlacement nativePlacement, int nativeCount)
	{
		// Call GetNativeInfos to get Nativess from the server
		crosspromo.GetNativeInfos(nativePlacement, nativeCount, delegate (GPCPlacement askedPlacement, List<GPCPlacement.AppInfos> appInfos) {

			// register callback to banners
			leftNativeIcon.sprite = appInfos[0].icon;
			leftNativeTitle.text = appInfos[0].title;

			leftNativeIcon.GetComponent<Button>().onClick.RemoveAllListeners();
			leftNativeIcon.GetComponent<Button>().onClick.AddListener(() => {
				crosspromo.HandleNativeClick(appInfos[0]);
			});
			// The server may return fewer entries than asked. A slot with no entry keeps its
			// previous sprite, title and click listener.
			if (appInfos.Count >= 2)
			{
				// optional: set banners assets 
				centerNativeIcon.sprite = appInfos[1].icon;
				centerNativeTitle.text = appInfos[1].title;
				centerNativeIcon.GetComponent<Button>().onClick.RemoveAllListeners();
				centerNativeIcon.GetComponent<Button>().onClick.AddListener(() => {
					crosspromo.HandleNativeClick(appInfos[1]);
				});
			}
			if (appInfos.Count >= 3)
			{
				rightNativeIcon.sprite = appInfos[2].icon;
				rightNativeTitle.text = appInfos[2].title;
				rightNativeIcon.GetComponent<Button>().onClick.RemoveAllListeners();
				rightNativeIcon.GetComponent<Button>().onClick.AddListener(() => {
					crosspromo.HandleNativeClick(appInfos[2]);
				});
			}
		});
	}

	public void OnSquareVideoClick(string placementName)
	{
		for (int i = 0; i < mySquareVideoPlacements.Count; i++)
		{
			if (mySquareVideoPlacements[i].GetName().Equals(placementName))
			{
				ShowSquareVideo(mySquareVideoPlacements[i]); 
				return;
			}
		}
	}

	private void ShowSquareVideo(GPCPlacement squarePlacement)
	{
		// Call GetSquareVideoInfos to get SquareVideos from the server
		GPCPlacement.SquareInfos squareInfos = crosspromo.GetSquareVideoInfos(squarePlacement);
		// A null result leaves the banner texts, the click listener and the player untouched.
		if (squareInfos == null)
			return;

		// get banner assets
		squareTitle.text = squareInfos.title;
		squareAppName.text = squareInfos.app_name;
		squareButton.text = squareInfos.button;
		squareExclamation.SetActive(squareInfos.exclamation);

		// register callback to banner
		squareGroup.onClick.RemoveAllListeners();
		squareGroup.onClick.AddListener(() => { 
			crosspromo.HandleVideoClick(squareInfos);
		});
		//start the coroutine for playing the video
		StartCoroutine(PlayVideo(squareInfos));
	}

	/// <summary>
	/// Audio is enabled and routed to the AudioSource before Prepare, so the prepared stream plays
	/// through that source.
	/// </summary>
	IEnumerator PlayVideo(GPCPlacement.SquareInfos squareInfos)
	{
		// get ref to the banner output image and controller
		RawImage output = squareVideo.GetComponent<RawImage>();
		AudioSource audioOutput = squareVideo.GetComponent<AudioSource>();

		// enable audiotrack of the stream and tell it to the VideoPlayer where to play audio
		squareVideo.EnableAudioTrack(0, true);
		squareVideo.SetTargetAudioSource(0, audioOutput);

		// tell the video player which video to play
		squareVideo.url = squareInfos.video_url;

		// Prepare the Video
		squareVideo.Prepare();

		// Wait for the video to be prepared
		while (squareVideo != null && !squareVideo.isPrepared)
			yield return null;

		// stop if the video player is gone
		if (squareVideo == null)
			yield break;

		// set the Image texture to the video content texture
		output.texture = squareVideo.texture;
		// RawImage multiplies its texture by this color, so white shows the video frames untinted.
		output.color = Color.white;

		// start playing the video and audio
		squareVideo.Play();
		audioOutput.Play();
	}
	


    #region EXAMPLE DELEGATE HANDLERS
	/// <summary>
	/// Same steps as the ShowNativeBanner callback, with logging added. It also needs at least one
	/// entry in appInfos.
	/// </summary>
	private void HandleNativeInfo(GPCPlacement askedPlacement, List<GPCPlacement.AppInfos> appInfos)
	{
		// print in logs to observe behavior
		GPCLogs.Log("Received " + appInfos.Count + " nativess for placement " + askedPlacement.GetName());
		GPCLogs.Log("nativess received " + appInfos.Count);

		// register callback to button
		nativeIcon.GetComponent<Button>().onClick.RemoveAllListeners();
		nativeIcon.GetComponent<Button>().onClick.AddListener(() => {
			crosspromo.HandleNativeClick(appInfos[0]);
		});

		// optional: set banner assets
		nativeIcon.sprite = appInfos[0].icon;
		nativeTitle.text = appInfos[0].title;
		nativeDescription.text = appInfos[0].description;
	}

	/// <summary>
	/// Fills up to three slots. Entries beyond the third are ignored, and missing ones leave their
	/// slots unchanged.
	/// </summary>
	private void HandleMultipleNativeInfo(GPCPlacement askedPlacement, List<GPCPlacement.AppInfos> appInfos)
	{
		// print in logs to observe behaviors
		GPCLogs.Log("Received " + appInfos.Count + " Native banners for placement " + askedPlacement.GetName());
		GPCLogs.Log("nativess received " + appInfos.Count);

		// set banners asset
		leftNativeIcon.sprite = appInfos[0].icon;
		leftNativeTitle.text = appInfos[0].title;

		// register callback to banner
		leftNativeIcon.GetComponent<Button>().onClick.RemoveAllListeners ();
		leftNativeIcon.GetComponent<Button>().onClick.AddListener(() => { 
			crosspromo.HandleNativeClick(appInfos[0]); 
		});

		// if enough nativess were served by the server

		if (appInfos.Count >= 2) 
		{
			// set banners asset
			centerNativeIcon.sprite = appInfos[1].icon;
			centerNativeTitle.text = appInfos[1].title;

			// register callback to banners
			centerNativeIcon.GetComponent<Button>().onClick.RemoveAllListeners();
			centerNativeIcon.GetComponent<Button>().onClick.AddListener(() => {
				crosspromo.HandleNativeClick(appInfos[1]);
			});

		}
		if (appInfos.Count >= 3) {
			rightNativeIcon.sprite = appInfos [2].icon;
			rightNativeTitle.text = appInfos [2].title;
			rightNativeIcon.GetComponent<Button> ().onClick.RemoveAllListeners ();
			rightNativeIcon.GetComponent<Button> ().onClick.AddListener (() => {
				crosspromo.HandleNativeClick (appInfos [2]); 
			});
		}
	}
    #endregion
}

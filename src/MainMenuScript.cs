/*
 * Runs the main menu. On Android and iOS, when the stored remove-ads flag is 0, it shows a start
 * interstitial and preloads two more. It wires each menu button's click event to a handler and
 * slows time to 0.2 until Play sets it back to 1 and loads the next scene. Escape opens an exit
 * dialog, shows the exit ad once, and disables the main buttons' colliders; No closes the dialog
 * and re-enables them, Yes destroys ads and quits. Analytics close on pause or quit and restart on
 * resume.
 */
using UnityEngine;

public class MainMenuScript: MonoBehaviour
{
	public Camera HudCamera;
	public GameObject playButton;
	public GameObject moreappsButton;
	public GameObject feedbackButton;
	public GameObject removeAds;
	public GameObject restore;
	public GameObject exitDialog;
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;
	
	public AudioClip clip;
	public AudioSource audioSource ;
	/// <summary>
	/// Keeps the exit ad to one showing while Escape is held or pressed again; only dialogDown sets
	/// it back to false.
	/// </summary>
	public bool isAdShownOnEscape = false;
	
	void OnApplicationQuit()
	{
		Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		
		AGameUtils.closeAnalytics ();
	}
	

	
	/// <summary>
	/// Unity passes true when the app goes to the background and false when it returns.
	/// </summary>
	void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus) 
		{
			AGameUtils.closeAnalytics ();
		} 
		else 
		{
			AGameUtils.initAnalytics ();
		}
	}
	 
	void Awake()
	{

		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as not
			// having removed ads.
			if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) == 0) {
				MoPubAds.showAd (MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
				MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
				MoPubAds.loadAd (MoPubAds._interstitialOnExit, MoPubAds._locGameExit);
			}
		}


		// Menu time runs at one fifth speed; PlayButton_OnClickListener sets it to 1 before
		// loading, and dialogDown sets it back to 0.2.
		Time.timeScale = 0.2f;
	}
	
	// Use this for initialization
	 void Start () 
	{  
		// Start runs after Awake, and every button object must carry a DialogButton component or
		// GetComponent returns null and this line throws.
		playButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (PlayButton_OnClickListener);
		feedbackButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (FeedbackButton_OnClickListener);
		moreappsButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (MoreButton_OnClickListener);
		removeAds.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (removeAds_OnClickListener);
		restore.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (restore_OnClickListener);

		exitDialogYesButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (Exit_YesButton_OnClickListener);
		exitDialogNoButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (Exit_NoButton_OnClickListener);
		
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)==1)
		{
			removeAds.SetActive(false);
		}
		// The restore button is always hidden here, whatever the flag holds.
		restore.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// GetKey stays true every frame the key is held, so this block repeats; showing the dialog
		// again changes nothing, and the flag blocks repeat ads.
		if(Input.GetKey(KeyCode.Escape))
		{
			exitDialog.SetActive(true);
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) !=1 && !isAdShownOnEscape)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnExit,MoPubAds._locGameExit);
				isAdShownOnEscape = true;
			}
			// These colliders stay off while the exit dialog is open; the No handler turns them
			// back on.
			playButton.GetComponent<BoxCollider>().enabled  = false;
			feedbackButton.GetComponent<BoxCollider>().enabled  = false;
			moreappsButton.GetComponent<BoxCollider>().enabled  = false;
		}
	}
	
	public void PlayButton_OnClickListener (GameObject sender) 
	{
		Time.timeScale =1;
		audioSource.PlayOneShot(clip);
		// The scene is found by name, so it must be in the build's scene list.
		Application.LoadLevel("Truck Selection");
	}


	public void MoreButton_OnClickListener (GameObject sender) 
	{
		audioSource.PlayOneShot(clip);

		AGameUtils.moreAppsLink();
		Debug.Log ("MoreAppsButton");
	}
	
	public void FeedbackButton_OnClickListener (GameObject sender) 
	{
		audioSource.PlayOneShot(clip);
		
		SendFeedbackMail();
		
	}

	public void removeAds_OnClickListener (GameObject sender) 
	{
		audioSource.PlayOneShot(clip);
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)==0)
		{

			Debug.Log ("Remove Ads called");
		}
	}

	public void restore_OnClickListener (GameObject sender) 
	{
		audioSource.PlayOneShot(clip);
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)==0)
		{
			Debug.Log ("restore called");
		}
	}

	public void StoreSuccessfullEventListener(string sku_Id)
	{
		Debug.Log ("StoreSuccessfullEventListener"+PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
		// Save writes the flag to disk at once, so the purchase is kept if the app is killed
		// before a normal save.
		PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag,1);
		PlayerPrefs.Save();
		removeAds.SetActive(false);
		MoPubAndroid.hideBanner(true);
	}

	
	public void SendFeedbackMail()
	{
		audioSource.PlayOneShot(clip);
	}
	
	public void Exit_YesButton_OnClickListener(GameObject sender)
	{
		Debug.Log ("h");
		MoPubAds.destroyAd(MoPubAds._locMainMenuScene);
		MoPubAds.destroyAd(MoPubAds._locSelectionScene);
		MoPubAds.destroyAd(MoPubAds._locGameOver);
		//destroying all the ads
		Application.Quit();
		playButton.GetComponent<BoxCollider>().enabled  = true;
		feedbackButton.GetComponent<BoxCollider>().enabled  = true;
		moreappsButton.GetComponent<BoxCollider>().enabled  = true;
	}
	
	public void Exit_NoButton_OnClickListener(GameObject sender)
	{
		// isAdShownOnEscape is left true here, so a second Escape shows no ad until dialogDown
		// runs.
		exitDialog.SetActive(false);
		playButton.GetComponent<BoxCollider>().enabled  = true;
		feedbackButton.GetComponent<BoxCollider>().enabled  = true;
		moreappsButton.GetComponent<BoxCollider>().enabled  = true;
	}
	
	public void dialogDown()
	{
		Time.timeScale =0.2f;
		isAdShownOnEscape = false;
	}
	
}

using UnityEngine;
using Soomla.Store;

public class Ad_Mob : MonoBehaviour {

	public static AdMobPlugin admob;
	public static bool ad_visible;
	static private string APP_ID="YOUR_ADMOB_APP_ID";
	static private bool social_active=false;

	/// <summary>
	/// Only the first instance survives scene loads, initialises SecurePlayerPrefs and registers
	/// the store's purchase event. Copies created by reloading a scene destroy themselves.
	/// </summary>
	void Awake(){
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		if (!social_active){
			DontDestroyOnLoad(this);
			SecurePlayerPrefs.Init();
			StoreInventory.OnItemPurchased += (string id) => { if (id=="no_ads") Menu_GUI.PurchaseComplete(); };
			social_active=true;
		}else{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		admob = GetComponent<AdMobPlugin>();
		admob.CreateBanner("YOUR_ADMOB_BANNER_ID",AdMobPlugin.AdSize.SmartBanner,false,string.Empty,false);
		admob.RequestAd();
	}
	// Update is called once per frame
	void Update () {
	
	}

	public static void ShowTheBanner(){
		// The flag turns repeated show or hide calls into no-ops.
		if (!ad_visible){
			admob.ShowBanner ();
			ad_visible=true;
			Debug.Log("Show");
		}
	}

	public static void HideTheBanner(){
		if (ad_visible){
			admob.HideBanner ();
			ad_visible=false;
			Debug.Log("Hide");
		}
	}

}

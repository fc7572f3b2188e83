/*
 * Asks a native Android object to prepare an interstitial in Awake. Update then polls it every
 * frame and shows it once, on the first frame it reports loaded while bol_ is still true.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour {

	public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public bool bol_ =true;
	
	static AdmobInterstitial s_Controller;
	static AndroidJavaObject jo;
	
	private static int iTime;
	
	public virtual void Awake(){
		
		s_Controller = this;
		
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		
		jo.Call ("playintads", AdmobInterstitial.InterUnit_Id);
	}
	
	public virtual void Update()	{
		var isInterstitialLoaded = jo.Call<bool>("isInterstitialLoaded");
		if(isInterstitialLoaded && bol_){
			// The flag is cleared before display, so later frames never call displayInterstitial
			// again.
			bol_ =false;
			jo.Call ("displayInterstitial");
			Delay_Screen.secondsLeft = 5.3f;
		}
	}
}

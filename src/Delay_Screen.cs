using UnityEngine;

[System.Serializable]
public class Delay_Screen : MonoBehaviour {

	// The seconds the splash screen still waits before the menu; AdmobInterstitial raises it while
	// its advert covers the screen.
	public static float secondsLeft = 3.0f;
	
	// Update is called once per frame
	public virtual void Update () {
		secondsLeft -= Time.deltaTime;
		if(secondsLeft <= 0)
		{
			Application.LoadLevel("Menu");
		}
	}
}

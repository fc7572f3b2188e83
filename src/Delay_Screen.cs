using UnityEngine;

[System.Serializable]
public class Delay_Screen : MonoBehaviour {

	// The seconds the splash screen still waits before the menu; AdmobInterstitial raises it while
	// its advert covers the screen.
	public static float a = 3.0f;
	
	// Update is called once per frame
	public virtual void Update () {
		a -= Time.deltaTime;
		if(a <= 0)
		{
			Application.LoadLevel("Menu");
		}
	}
}

using UnityEngine;

[System.Serializable]
public class ArrowScript : MonoBehaviour
{
	public Texture2D ArrowTexture;
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnGUI()
	{
	}

}

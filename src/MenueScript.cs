using UnityEngine;

[System.Serializable]
public class MenueScript : MonoBehaviour {
	
	private Rect HelpRect;
	private Rect MoreRect;
	private Rect SoundRect;
	private Rect PlayRect;
		
	public GUIStyle MoreButtonStyle;
	public GUIStyle PlayButtonStyle;
	public GUIStyle SoundButtonStyle;
	public GUIStyle HelpButtonStyle;
	
	public Texture2D BG;
	
	public Texture2D HelpTexture;
	private Rect HelpMenueRect;
	
	public Texture2D sound_ON_Tex;
	public Texture2D Sound_OFF_Tex;
	public GUIStyle soundButton;
	
	public GUIStyle BackButtonStyle;
	public GUIStyle SoundOfButtonStyle;
	
	private Rect BackRect;
	
	private bool Sound_on = true;
	
	public bool isHelp;
	public bool isSoundOf	;
	
	public AudioSource music;
	
	public int w,h;
	// Use this for initialization
	public virtual void Start()
	{
		w = Screen.width;
		h = Screen.height;
		
		HelpRect= new Rect(w*0.67f,h*0.71f,w*0.1f,h*0.05f);
		HelpMenueRect = new Rect(0,0,w,h);
		
		MoreRect= new Rect(w*0.45f,h*0.71f,w*0.1f,h*0.05f);
		
		
		SoundRect= new Rect(w*0.22f,h*0.71f,w*0.12f,h*0.05f);
		
		PlayRect = new Rect(w*0.6f,h*0.2f,w*0.25f,h*0.4f );
		
		BackRect = new Rect(w*0.05f,h*0.07f,w*0.12f,h*0.09f );
		
		PlayerPrefs.Save();
		
		sound_ON_Tex = Resources.Load("sound") as Texture2D;
		Sound_OFF_Tex= Resources.Load("soundoff") as Texture2D;
		// The button starts on the off texture, and the first OnGUI pass swaps it to match
		// Sound_on.
		soundButton.normal.background = Resources.Load("soundoff") as Texture2D;
	}
	
	public virtual void Awake()
	{
		// A missing preference reads as "true", so a first run starts with Sound_on true and the
		// music playing.
		if(PlayerPrefs.GetString("SOUND","true") == "true")
		{
			Sound_on = true;
		}
		else
		{
			Sound_on = false;
		}
	}
	
	// Update is called once per frame
	public virtual void Update() {
		
		// On Android the back button arrives as Escape, so it quits from the menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();	
		}
	}
	
	public virtual void OnGUI()
	{
		// The help screen replaces the whole menu until its Back button clears isHelp.
		if(isHelp == true)
		{
			ShowHelpMenue();
		}
		
		else
		{	
			GUI.DrawTexture(new Rect(0,00,w,h),BG);
			
			if(isHelp == false)
			{
				if(GUI.Button(HelpRect,string.Empty, HelpButtonStyle))
				{
					print("Help is Clicked");
					isHelp = true;
				}
				
				if(GUI.Button(MoreRect,string.Empty, MoreButtonStyle))
				{
					Application.OpenURL("https://play.google.com/store/search?q=brabeza&hl=en");
				}
				
				// This branch runs on every GUI event, not only on a click, so the music is started
				// only when it is not already playing; Pause and the preference save repeat each pass.
				Sound_on = GUI.Toggle(SoundRect,Sound_on,string.Empty,soundButton);
				
				if(Sound_on==true)			
				{	
					soundButton.normal.background = sound_ON_Tex;
					if(!audio.isPlaying) audio.Play();
					PlayerPrefs.SetString("SOUND", "true");
					PlayerPrefs.Save();
				}
				else
				{
					audio.Pause();
					soundButton.normal.background=Sound_OFF_Tex;
					PlayerPrefs.SetString("SOUND", "false");
					PlayerPrefs.Save();
				}
				
				if(GUI.Button(PlayRect,string.Empty, PlayButtonStyle))
				{
					Application.LoadLevel("LEvels");
					print("Hello World");
				}
				
			}
		}
	}
	
	public virtual void ShowHelpMenue()
	{
		GUI.DrawTexture(HelpMenueRect,HelpTexture);
		if(GUI.Button(BackRect,string.Empty, BackButtonStyle))
			isHelp = false;}
	
}

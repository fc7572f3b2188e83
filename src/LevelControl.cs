/*
 * A level-select screen drawn with immediate-mode GUI. Awake reads how many levels are unlocked.
 * Start, which runs later, measures the screen once, lays out two rows of buttons and loads their
 * textures from Resources. Each OnGUI pass draws either the loading screen or the grid: level 1 is
 * always clickable, and level n is clickable only when UnLockedLevels exceeds n - 1, with a lock
 * image in its place otherwise. A click sets isLoading before requesting the scene, so the
 * remaining GUI passes show only the loading screen.
 */
using UnityEngine;

[System.Serializable]
public class LevelControl : MonoBehaviour {
	
	public Texture2D LevelTex;
	/// <summary>
	/// Full-screen area for the background texture.
	/// </summary>
	private Rect LevelRect;
	
	
	private Texture2D Level1Tex;
	private Texture2D Level2Tex;
	private Texture2D Level3Tex;
	private Texture2D Level4Tex;
	private Texture2D Level5Tex;
	private Texture2D Level6Tex;
	private Texture2D Level7Tex;
	private Texture2D Level8Tex;
	private Texture2D Level9Tex;
	private Texture2D Level10Tex;
	private Texture2D Level11Tex;

	private Rect Level1Rect;
	private Rect Level2Rect;
	private Rect Level3Rect;
	private Rect Level4Rect;
	private Rect Level5Rect;
	private Rect Level6Rect;
	private Rect Level7Rect;
	private Rect Level8Rect;
	private Rect Level9Rect;
	private Rect Level10Rect;
	private Rect Level11Rect;
	
	private Rect isLockRect1;
	private Rect isLockRect2;
	private Rect isLockRect3;
	private Rect isLockRect4;
	private Rect isLockRect5;
	private Rect isLockRect6;
	private Rect isLockRect7;
	private Rect isLockRect8;
	private Rect isLockRect9;
	private Rect isLockRect10;
	private Rect isLockRect11;
	/// <summary>
	/// Count of open levels. With 3, levels 1 to 3 are buttons and levels 4 to 11 show locks.
	/// </summary>
	public int UnLockedLevels;
	
	
	private Texture2D LockTex;
	
	public Texture2D LoadingTex;
	private bool isLoading;
	
	
	
	public GUIStyle LabelStyle;
	
	
	/// <summary>
	/// Captured once in Start, so the layout doesn't follow later screen-size changes.
	/// </summary>
	public int w,h;
	// Use this for initialization
	public virtual void Start () {
		
		w = Screen.width;
		h = Screen.height;
		LevelRect = new Rect(0,0,w,h);
		
		// The first row sits at 40% of the height, with columns stepping 0.14 of the width from
		// 0.08. Each cell is 0.15 wide, so neighbours overlap by 0.01. With w = 1000, level 1
		// spans x 80 to 230 and level 2 spans x 220 to 370.
		Level1Rect = new Rect(w*0.08f,h*0.4f,w*0.15f,h*0.15f);
		Level2Rect = new Rect(w*0.22f,h*0.4f,w*0.15f,h*0.15f);
		Level3Rect = new Rect(w*0.36f,h*0.4f,w*0.15f,h*0.15f);
		Level4Rect = new Rect(w*0.5f,h*0.4f,w*0.15f,h*0.15f);
		Level5Rect = new Rect(w*0.64f,h*0.4f,w*0.15f,h*0.15f);
		Level6Rect = new Rect(w*0.78f,h*0.4f,w*0.15f,h*0.15f);
		
		// The second row, at 60% of the height, reuses the first five column positions for levels
		// 7 to 11.
		Level7Rect = new Rect(w*0.08f,h*0.6f,w*0.15f,h*0.15f);
		Level8Rect = new Rect(w*0.22f,h*0.6f,w*0.15f,h*0.15f);
		Level9Rect = new Rect(w*0.36f,h*0.6f,w*0.15f,h*0.15f);
		Level10Rect = new Rect(w*0.5f,h*0.6f,w*0.15f,h*0.15f);
		Level11Rect = new Rect(w*0.64f,h*0.6f,w*0.15f,h*0.15f);
		
		
		// The "as" cast gives null when the loaded asset is missing or isn't a Texture2D.
		LevelTex = Resources.Load("graphic/Levels") as Texture2D;
		
		Level1Tex = Resources.Load("graphic/Levels/Level1") as Texture2D;
		Level2Tex = Resources.Load("graphic/Levels/Level2") as Texture2D;
		Level3Tex = Resources.Load("graphic/Levels/Level3") as Texture2D;
		Level4Tex = Resources.Load("graphic/Levels/Level4") as Texture2D;
		Level5Tex = Resources.Load("graphic/Levels/Level5") as Texture2D;
		Level6Tex = Resources.Load("graphic/Levels/Level6") as Texture2D;
		Level7Tex = Resources.Load("graphic/Levels/Level7") as Texture2D;
		Level8Tex = Resources.Load("graphic/Levels/Level8") as Texture2D;
		Level9Tex = Resources.Load("graphic/Levels/Level9") as Texture2D;
		Level10Tex = Resources.Load("graphic/Levels/Level10") as Texture2D;
		Level11Tex = Resources.Load("graphic/Levels/Level11") as Texture2D;
		
		LockTex = Resources.Load("graphic/Levels/lock") as Texture2D;
		
		print("All the Textures Loaded");
	}
	
	public virtual void Awake ()
	{
		// Awake runs before Start, and a missing "Levels" key reads as 1, so a first run opens
		// only level 1.
		UnLockedLevels = PlayerPrefs.GetInt("Levels", 1);
	}
	
	
	public virtual void Update () {
	}
	
	public virtual void OnGUI () {
		// Once a level is chosen, every later GUI pass draws only the loading screen, so no second
		// button can be pressed.
		if(isLoading==true)
		{
			showLoading();
		}
		else{
			GUI.DrawTexture(LevelRect,LevelTex);
			// Level 1 has no unlock check and is clickable on every run.
			if(GUI.Button(Level1Rect,Level1Tex,GUIStyle.none ))
			{
				isLoading = true;
				Application.LoadLevel("Level1");
				print("Hello World");
			}
			
			// Each later level follows this pattern: level n needs UnLockedLevels greater than n -
			// 1.
			if(UnLockedLevels>1)
			{
				if(GUI.Button(Level2Rect,Level2Tex,GUIStyle.none))
				{
					isLoading = true;	
					Application.LoadLevel("Level2");
				}
			}	
			else
			{
				// The lock is narrower than the button (0.1 of the width instead of 0.15) but
				// shares its left edge and top.
				GUI.DrawTexture(new Rect(w*0.22f,h*0.4f,w*0.1f,h*0.15f),LockTex);
			}
			
			if(UnLockedLevels>2)
			{
				if(GUI.Button(Level3Rect,Level3Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level3");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(w*0.36f,h*0.4f,w*0.1f,h*0.15f),LockTex);
			}
			
			if(UnLockedLevels>3)
			{
				if(GUI.Button(Level4Rect,Level4Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level4");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(w*0.5f,h*0.4f,w*0.1f,h*0.15f),LockTex);
			}
			
			if(UnLockedLevels>4)
			{
				if(GUI.Button(Level5Rect,Level5Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level5");
				}}
			else
			{
				GUI.DrawTexture(new Rect(w*0.64f,h*0.4f,w*0.1f,h*0.15f),LockTex);
			}
			
			if(UnLockedLevels>5)
			{
				if(GUI.Button(Level6Rect,Level6Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level6");
				}
				
			}
			else
			{
				GUI.DrawTexture(new Rect(w*0.78f,h*0.4f,w*0.1f,h*0.15f),LockTex);
			}		
			
			if(UnLockedLevels>6)
			{
				if(GUI.Button(Level7Rect,Level7Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level7");}
			}
			else
			{
				// Second-row locks sit at 63% of the height, 3% lower than the second-row buttons.
				GUI.DrawTexture(new Rect(w*0.08f,h*0.63f,w*0.1f,h*0.15f),LockTex);
			}
			
			if(UnLockedLevels>7)
			{
				if(GUI.Button(Level8Rect,Level8Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level8");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(w*0.22f,h*0.63f,w*0.1f,h*0.15f),LockTex);
			}
			if(UnLockedLevels>8)
			{
				if(GUI.Button(Level9Rect,Level9Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level9");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(w*0.36f,h*0.63f,w*0.1f,h*0.15f),LockTex);
			}
			
			if(UnLockedLevels>9)
			{
				if(GUI.Button(Level10Rect,Level10Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level10");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(w*0.5f,h*0.63f,w*0.1f,h*0.15f),LockTex);
				
			}
			if(UnLockedLevels>10)
			{
				if(GUI.Button(Level11Rect,Level11Tex,GUIStyle.none))
				{
					isLoading = true;
					Application.LoadLevel("Level11");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(w*0.64f,h*0.63f,w*0.1f,h*0.15f),LockTex);
			}
			
		}	
	}
	
	
	/// <summary>
	/// The label box is 0.4w by 0.2h, centred on the screen. With w = 1000 and h = 600 it starts at
	/// (300, 240) and is 400 by 120.
	/// </summary>
	public virtual void showLoading()
	{
		GUI.DrawTexture(new Rect(0,0,w,h),LoadingTex);
		GUI.Label(new Rect(0.5f*w-0.4f*w*0.5f,0.5f*h-0.2f*h*0.5f,0.4f*w,0.2f*h),"Loading...",LabelStyle);
	} 
}

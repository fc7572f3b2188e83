/*
 * An orbit camera for a touch-driven car that shares the screen with the car's own control areas.
 * Start places the camera behind target and fetches the SmallCarControlScript from it. Update
 * sorts each touch into car control or camera drag by testing it against that script's rects and
 * xAxis, and sets CamButtonDown. LateUpdate reads CamButtonDown and, while it is set, turns the
 * "Mouse X"/"Mouse Y" axes into yaw and pitch around target. The two only meet through that flag,
 * so Update's verdict takes effect in the same frame's LateUpdate.
 */
using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour {

	public Transform target;
	/// <summary>
	/// Used both as the start offset in CameraSetup and as the orbit radius in LateUpdate.
	/// </summary>
	private float distance = 16.0f;
	private float height = 6.0f;

	public Transform myTransform;
	public float xSpeed = 150;
	public float ySpeed = 120;
	/// <summary>
	/// Pitch limits in degrees, applied through ClampAngle, so the orbit stays between 10 and 80
	/// degrees above the horizon.
	/// </summary>
	private int yMinLimit = 10;
	private int yMaxLimit = 80;
	
	private float x = 0;
	private float y = 0;
	
	private bool CamButtonDown;
	
	public Quaternion rotation;
	public Vector3 position;
	public int currentRotationAngle;
	public int currentHeight;
	public Quaternion currentRotation;
	public int wantedHeight;
	public int wantedRotationAngle;		
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public bool steering;
	
	public SmallCarControlScript player;
	
	/// <summary>
	/// Set when a touch begins on a car control and cleared when a touch ends; while it is set,
	/// non-ended touches stop the scan.
	/// </summary>
	public bool beginCheckButtons = false;

	public virtual void Awake ()
	{
		myTransform = transform;
	}
	
	// Use this for initialization
	public virtual void Start () {
		CamButtonDown = false;
		steering = false;
		if(target == null)
			return;
		
		CameraSetup();
		player = (SmallCarControlScript)target.GetComponent("SmallCarControlScript");
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// Without a target Start found no player, so there are no control areas to test touches against.
		if(player == null)
			return;

		for (var i = 0; i < Input.touches.Length; i++)
		{
			// The left 400 pixels over the full screen height, in top-left-origin coordinates like
			// the player's rects.
			var brakeRect = new Rect(0, 0, 400, Screen.height);
			var brakeRect2 = player.brakeRect;
			var ControlRect = player.ControlRect;
			var GareRect = player.GareRect;
			// Touch positions have a bottom-left origin, so y is flipped to compare them against
			// GUI-style rects.
			var topLeftPos = new Vector2(Input.touches[i].position.x, Screen.height - Input.touches[i].position.y);
			
			if(Input.touches [i].phase == TouchPhase.Ended)
			{
				beginCheckButtons = false;
			}
			
			else if(beginCheckButtons == true)
			{
				// This leaves Update for the whole frame, so touches later in the array are not
				// examined at all.
				return;
			}
			
			else if(Input.touches [i].phase == TouchPhase.Began)
			{
				if ( ControlRect.Contains(topLeftPos) || brakeRect.Contains(topLeftPos) || GareRect.Contains(topLeftPos))
				{
					beginCheckButtons = true;
				}
			}
			
			if(Input.touches [i].phase == TouchPhase.Moved)
			{
				if (brakeRect.Contains(topLeftPos) == false && ControlRect.Contains (topLeftPos) == false)
				{
					// Outside the brake and control areas, a nonzero steering axis on the car
					// counts as steering, not camera drag.
					steering = SmallCarControlScript.xAxis!=0;
				}
				
				// A drag rotates the camera only when the car isn't steering and the touch is
				// outside both brake areas.
				if(steering == false && brakeRect2.Contains(topLeftPos)==false && brakeRect.Contains(topLeftPos)==false)
				{
					CamButtonDown = true;
				}
				else
				{
					CamButtonDown = false;
				}
				
			}
			
			if(Input.touches [i].phase == TouchPhase.Ended)
			{
				CamButtonDown = false;
			}
			

		}

	}

	public virtual void LateUpdate () {
		
		if (target && CamButtonDown == true)
		{
			
				// With xSpeed 150 and a Mouse X of 1, x grows by 150 × 1 × 0.02 = 3 degrees this
				// frame.
				x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
				y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

	
			// For example, y = -370 wraps to -10 and then clamps to 10; y = 95 clamps to 80.
			y = ClampAngle(y, yMinLimit, yMaxLimit);
		
			rotation = Quaternion.Euler(y, x, 0);
			position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
		
			myTransform.rotation = rotation;
			myTransform.position = position;
		}
	}
	
	public virtual void CameraSetup()
	{
		// Code to initialize camera behind
		myTransform.position = target.position - transform.forward*distance + transform.up*height;
		myTransform.LookAt(target);
	}
	
	public static float ClampAngle (float angle, float  min,float  max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}

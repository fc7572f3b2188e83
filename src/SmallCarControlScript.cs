using UnityEngine;

[System.Serializable]
public class SmallCarControlScript : CarControlScript {

	public Rect brakeRect;
	public Rect AccRect;
	public Rect GareRect;
	public Rect GareRectFwd;
	public Rect GareRectRev;
	public Rect ControlRect;
	
	// Touch steering, from -1 at the left edge of ControlRect to 1 at its right edge, 0 with no
	// touch there.
	public static float xAxis = 0;
	
	private bool touchDown = false;
	private bool accelerate = false;
	private bool touchBrake = false;
	// 1 in the forward gear, -1 in reverse.
	private float gear = 1;
	
	// Use this for initialization
	public override void Start () {
		base.Start();
		var w = Screen.width;
		var h = Screen.height;
		
		// Steering at the lower left; brake and throttle at the lower right, with the gear above
		// them, forward in its upper half and reverse in its lower half.
		ControlRect = new Rect(0,h*0.6f,w*0.3f,h*0.4f);
		brakeRect = new Rect(w*0.7f,h*0.75f,w*0.15f,h*0.25f);
		AccRect = new Rect(w*0.85f,h*0.75f,w*0.15f,h*0.25f);
		GareRect = new Rect(w*0.7f,h*0.45f,w*0.3f,h*0.3f);
		GareRectFwd = new Rect(w*0.7f,h*0.45f,w*0.3f,h*0.15f);
		GareRectRev = new Rect(w*0.7f,h*0.6f,w*0.3f,h*0.15f);
	}
	
	public override void Update () {
		base.Update();
		xAxis = 0;
		accelerate = false;
		touchBrake = false;
		touchDown = Input.touches.Length > 0;
		for (var i = 0; i < Input.touches.Length; i++)
		{
			// Touch positions count y from the bottom, but GUI Rects count it from the top.
			var pos = new Vector2(Input.touches[i].position.x, Screen.height - Input.touches[i].position.y);
			if(ControlRect.Contains(pos))
				xAxis = (pos.x - ControlRect.x)/ControlRect.width*2 - 1;
			if(GareRectFwd.Contains(pos))
				gear = 1;
			if(GareRectRev.Contains(pos))
				gear = -1;
			if(AccRect.Contains(pos))
				accelerate = true;
			if(brakeRect.Contains(pos))
				touchBrake = true;
		}
	}
	
	public override void FixedUpdate () {
		base.FixedUpdate();
		// Without a touch the keyboard path stands.
		if(!touchDown)
			return;
		
		var torque = accelerate ? MaxTorque*gear : 0;
		WheelRL.motorTorque = torque;
		WheelRR.motorTorque = torque;
		WheelFL.motorTorque = torque;
		WheelFR.motorTorque = torque;
		
		WheelFL.steerAngle = 10.0f*xAxis;
		WheelFR.steerAngle = 10.0f*xAxis;
		
		if(touchBrake)
		{
			WheelRR.brakeTorque = 100;
			WheelRL.brakeTorque = 100;
			WheelRR.motorTorque = 0;
			WheelRL.motorTorque = 0;
		}
	}
}

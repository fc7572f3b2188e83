/*
 * Drives a four-wheel car from the keyboard axes. Start lowers the rigidbody's centre of mass.
 * Update spins the wheel meshes and latches the Space key into brake, which the next FixedUpdate
 * reads to choose between driving all wheels and braking the rear pair.
 */
using UnityEngine;

[System.Serializable]
public class CarControlScript : MonoBehaviour {

	public WheelCollider WheelFL;
	public WheelCollider WheelFR;
	public WheelCollider WheelRL;
	public WheelCollider WheelRR;

	public Transform WheelFLTrans;
	public Transform WheelFRTrans;
	public Transform WheelRLTrans;
	public Transform WheelRRTrans;

	public float MaxTorque = 20;

	private bool brake = false;
	
	// Use this for initialization
	public virtual void Start () {
		// centerOfMass is a Vector3 struct, so it is edited on a copy and assigned back.
		var COM = this.rigidbody.centerOfMass;
		COM.y = -1.5f;
		this.rigidbody.centerOfMass = COM;
	
	}
	
	public virtual void FixedUpdate () {
		if(!brake)
		{
			WheelRR.brakeTorque = 0;
			WheelRL.brakeTorque = 0;
			// With MaxTorque 20 and a Vertical of 0.5, each wheel gets 10 units of motor torque.
			WheelRL.motorTorque = MaxTorque*Input.GetAxis("Vertical");
			WheelRR.motorTorque = MaxTorque*Input.GetAxis("Vertical");
			
			WheelFL.motorTorque = MaxTorque*Input.GetAxis("Vertical");
			WheelFR.motorTorque = MaxTorque*Input.GetAxis("Vertical");
			
			// A full Horizontal input turns the front wheels 10 degrees.
			WheelFL.steerAngle = 10.0f*Input.GetAxis("Horizontal");
			WheelFR.steerAngle = 10.0f*Input.GetAxis("Horizontal");
		}
		else
		{
			// Only the rear wheels get brake torque and lose motor torque here; the front wheels
			// are not written in this branch.
			WheelRR.brakeTorque = 100;
			WheelRL.brakeTorque = 100;
			WheelRR.motorTorque = 0;
			WheelRL.motorTorque = 0;
		}
	}
	
	public virtual void Update()
	{
		// rpm/60*360 gives degrees per second. At 60 rpm the mesh turns 360 degrees a second.
		WheelFLTrans.Rotate(WheelFL.rpm/60 *360*Time.deltaTime,0,0);
		WheelFRTrans.Rotate(WheelFR.rpm/60 *360*Time.deltaTime,0,0);
		WheelRLTrans.Rotate(WheelRL.rpm/60 *360*Time.deltaTime,0,0);
		WheelRRTrans.Rotate(WheelRR.rpm/60 *360*Time.deltaTime,0,0);
		
		if(Input.GetKey(KeyCode.Space))
			brake = true;
		else
			brake = false;
		
	}
}

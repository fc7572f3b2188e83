/*
 * A chase camera that trails Car at a fixed distance. FixedUpdate records the heading to follow
 * and widens the field of view with speed. LateUpdate then eases yaw and height toward that
 * heading and looks at the car.
 */
using UnityEngine;

[System.Serializable]
public class CarcCameraScript : MonoBehaviour {

	public Transform Car;
	public float distance = 10.4f;
	public float height = 1.4f;
	public float RotationDamping = 3.0f;
	public float HeightDamping = 2.0f;
	public float ZoomRatio = 0.2f;
	public float defaultFOV = 60.0f;
	private Vector3 RotationVector = new Vector3();
	// Use this for initialization
	public virtual void Start () {
	}
	
	public virtual void LateUpdate () {
		float wanted_angle = RotationVector.y;
		float wanted_height = Car.position.y + height;
		
		float myAngle = transform.eulerAngles.y;
		float myHeight = transform.position.y;
		
		// The damping factors scale with frame time, so each frame moves a fraction of the
		// remaining gap, not a fixed amount.
		myAngle = Mathf.LerpAngle(myAngle, wanted_angle, RotationDamping * Time.deltaTime);
		myHeight = Mathf.Lerp(myHeight, wanted_height, HeightDamping * Time.deltaTime);
		
		var Rotation = Quaternion.Euler(0,myAngle,0);
		
		transform.position = Car.position;
		transform.position -= Rotation*Vector3.forward*distance;
		
		var MyPosition = transform.position;
		MyPosition.y = myHeight;
		transform.position = MyPosition;
		transform.LookAt(Car);
	}
	
	public virtual void FixedUpdate()
	{
		//Check if car is Reversing
		if(Car.InverseTransformDirection(Car.rigidbody.velocity).z >=-0.5f)
		{
			RotationVector.y = Car.eulerAngles.y;
		}
		
		// At speed 20, ZoomRatio 0.2 and deltaTime 0.02, the field of view is 60 + 0.08 = 60.08.
		camera.fieldOfView = defaultFOV + Car.rigidbody.velocity.magnitude*ZoomRatio*Time.deltaTime;
	}

}

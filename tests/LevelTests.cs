/*
 * Level scenes are opened through the start's builder and driven with its input lines. The tests
 * check which round flags a level clears, wheel torque and steering from keyboard and touch, and
 * where the chase and orbit cameras settle. Touch positions count y from the bottom of the
 * 1280×720 screen, and GUI rectangles count it from the top.
 */
using UnityEngine;
using Xunit;

public class RoundStateTests : Scene
{
	[Fact]
	public void ALevelsStartClearsTheRoundStateOnly ()
	{
		// Every flag is set first, so the assertions show that opening a level clears the round
		// flags but keeps GAME_QUIT and UnlockLevels.
		GameManager.GAME_OVER = GameManager.GAME_PAUSED = GameManager.isLevelCompleted = GameManager.GAME_QUIT = true;
		GameManager.UnlockLevels = 4;
		Open("Level2", "");
		Assert.False(GameManager.GAME_OVER || GameManager.GAME_PAUSED || GameManager.isLevelCompleted);
		Assert.True(GameManager.GAME_QUIT);
		Assert.Equal(4, GameManager.UnlockLevels);
	}
}

public class DrivingTests : Scene
{
	[Fact]
	public void KeyboardDrivesSteersBrakesAndTurnsTheWheelMeshes ()
	{
		// Each line is one frame. After the two axis lines, all wheels show torque 20 and the
		// front wheels steer -10 for Horizontal -1.
		Open("Level1", "axis Vertical 1", "axis Horizontal -1");
		var car = Get<SmallCarControlScript>();
		Assert.Equal(-1.5f, car.rigidbody.centerOfMass.y);
		foreach (var wheel in new[] { car.WheelFL, car.WheelFR, car.WheelRL, car.WheelRR })
			Assert.Equal(20, wheel.motorTorque);
		Assert.Equal(-10, car.WheelFL.steerAngle);
		Assert.Equal(-10, car.WheelFR.steerAngle);

		Run("key Space", "axis Vertical 0");
		Assert.Equal(100, car.WheelRL.brakeTorque);
		Assert.Equal(0, car.WheelRR.motorTorque);
		Assert.Equal(20, car.WheelFL.motorTorque);

		// 60 rpm is a turn a second: half of it after half a second, all of it after one.
		car.WheelFL.rpm = 60;
		// 25 frames of 0.02 s make 0.5 s, so the 60 rpm wheel has turned half a turn.
		Run("wait 25");
		Near(new Vector3(0, 0, -1), car.WheelFLTrans.forward);
		Run("wait 25");
		Near(Vector3.forward, car.WheelFLTrans.forward);
	}

	[Fact]
	public void TouchAreasSteerDriveReverseAndBrake ()
	{
		// The touch lies at GUI y 720 - 144 = 576, inside ControlRect, so xAxis = 300/384*2 - 1 ≈
		// 0.56. It is sent twice because FixedUpdate runs before Update in a frame and steers from
		// the state the previous Update read.
		Open("Level1", "touch Stationary 300 144", "touch Stationary 300 144");
		var car = Get<SmallCarControlScript>();
		Assert.True(SmallCarControlScript.xAxis > 0);
		Assert.True(car.WheelFL.steerAngle > 0);

		// At GUI y 630, x 1184 lies in AccRect (x 1088 to 1280), so with gear 1 every wheel gets
		// torque 20.
		Run("touch Stationary 1184 90", "touch Stationary 1184 90");
		Assert.Equal(20, car.WheelRR.motorTorque);
		Assert.Equal(20, car.WheelFL.motorTorque);
		// At GUI y 486, x 1088 lies in GareRectRev (y 432 to 540). gear keeps -1 after that touch
		// ends, so the later throttle touches give -20.
		Run("touch Began 1088 234", "touch Stationary 1184 90", "touch Stationary 1184 90");
		Assert.Equal(-20, car.WheelFR.motorTorque);

		// x 992 lies in brakeRect (x 896 to 1088): the rear wheels brake at 100 and lose their
		// motor torque.
		Run("touch Stationary 992 90", "touch Stationary 992 90");
		Assert.Equal(100, car.WheelRL.brakeTorque);
		Assert.Equal(0, car.WheelRL.motorTorque);
	}
}

public class CameraTests : Scene
{
	[Fact]
	public void ChaseCameraSettlesBehindTheCarAndZoomsWithSpeed ()
	{
		Open("Level1", "");
		var car = Get<SmallCarControlScript>().transform;
		var cam = Get<CarcCameraScript>();
		car.position = new Vector3(10, 0, 5);
		car.rotation = Quaternion.Euler(0, 90, 0);
		// 300 frames make 6 seconds for the chase camera to settle behind the car, which faces +x
		// at (10, 0, 5).
		Run("wait 300");
		Near(new Vector3(10 - cam.distance, cam.height, 5), cam.transform.position);
		LooksAt(car.position, cam.transform);

		car.rigidbody.velocity = new Vector3(10, 0, 0);
		Run("");
		Assert.Equal(cam.defaultFOV + 10 * cam.ZoomRatio * Time.deltaTime, cam.camera.fieldOfView, 4);

		// Reversing while facing the other way keeps the last heading.
		car.rotation = Quaternion.Euler(0, 180, 0);
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		Run("wait 100");
		Near(new Vector3(10 - cam.distance, cam.height, 5), cam.transform.position);
	}

	[Fact]
	public void OrbitCameraStartsBehindTheCarAndOrbitsItOnADrag ()
	{
		Open("Level1", "");
		var cam = Get<CameraControl>().transform;
		Near(new Vector3(0, 6, -16), cam.position);
		LooksAt(new Vector3(), cam);
		// The drag touch at the screen centre misses every drive control. Large Mouse Y values pin
		// the pitch at 80 one way and 10 the other, while the distance stays 16.
		Run("axis Mouse X 1", "axis Mouse Y -100", "touch Moved 640 360");
		Assert.Equal(16, cam.position.magnitude, 3);
		Assert.Equal(80, cam.eulerAngles.x, 3);
		Run("axis Mouse Y 100");
		Assert.Equal(16, cam.position.magnitude, 3);
		Assert.Equal(10, cam.eulerAngles.x, 3);
		LooksAt(new Vector3(), cam);
	}

	[Fact]
	public void OrbitCameraHoldsStillWhileSteeringWhileAControlIsHeldOrWithNoTarget ()
	{
		Open("Level1", "axis Mouse X 1");
		var cam = Get<CameraControl>().transform;
		var start = cam.position;
		// One touch steers while the other drags. The camera must not move, nor when the drag
		// comes with a gear touch.
		Input.touches = new[] {
			new Touch { phase = TouchPhase.Stationary, position = new Vector2(300, 144) },
			new Touch { phase = TouchPhase.Moved, position = new Vector2(640, 360) } };
		Run("");
		Near(start, cam.position);
		Run("touch Began 1088 234", "touch Moved 640 360");
		Near(start, cam.position);
		// The target-less CameraControl is added mid-scene, so its Start runs on the next frame.
		// It stays at the origin.
		var idle = new GameObject("NoTarget").AddComponent<CameraControl>().transform;
		Run("", "touch Moved 640 360");
		Near(new Vector3(), idle.position);
	}

	[Fact]
	public void ClampAngleWrapsOneTurnBeforeClamping ()
	{
		// -370 wraps by one turn to -10 and clamps to 10. 400 wraps to 40, which is already in
		// range.
		Assert.Equal(10, CameraControl.ClampAngle(-370, 10, 80));
		Assert.Equal(40, CameraControl.ClampAngle(400, 10, 80));
	}
}

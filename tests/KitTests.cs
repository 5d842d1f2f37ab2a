// The car kit on the LEVEL0 track, and the rules of JCar, the route and the ghosts.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class KitTests {
	static JControlledCar Truck { get { return Game.Get<JControlledCar>("truck"); } }

	/// <summary>
	/// Passes when the two angles differ by at most 0.1 degree around the circle: the difference
	/// plus 180 is wrapped into 0..360 and 180 taken off. For example, expected 350 and actual -10
	/// give Repeat(-180, 360) - 180 = 180 - 180 = 0.
	/// </summary>
	static void AssertAngle (float expected, float actual) {
		Assert.InRange(Math.Abs(Mathf.Repeat(actual - expected + 180, 360) - 180), 0f, 0.1f);
	}

	/// <summary>
	/// After a second of throttle the speed dial's yaw must be 1.2 degrees per unit of
	/// CurrentSpeed, and the rpm, gear and first odometer dials must have left rest. Then g and two
	/// presses of t must leave the gear-mode dial at 35 and the drive dial at 51 a second later.
	/// </summary>
	[Fact]
	public void DialsFollowTheCar () {
		Game game = new Game("LEVEL0");
		game.Run("hold up 1");
		AssertAngle(Truck.CurrentSpeed * 1.2f, Game.Obj("speedDial").transform.eulerAngles.y);
		Assert.InRange(Game.Obj("rpmDial").transform.eulerAngles.y, 10f, 180f);
		Assert.InRange(Game.Obj("gearDial").transform.eulerAngles.x, 180f, 350f);
		Assert.NotEqual(0f, Game.Obj("odometer0").transform.eulerAngles.x);
		game.Run("key g", "key t", "key t", "wait 1");
		AssertAngle(35, Game.Obj("gearModeDial").transform.eulerAngles.x);
		AssertAngle(51, Game.Obj("driveDial").transform.eulerAngles.x);
	}

	/// <summary>
	/// Both rows give the first dial 18 degrees; the negative distance checks that all three dials
	/// read alike there.
	/// </summary>
	[Theory]
	[InlineData(1950f, 18f, 306f, 0f)]
	[InlineData(-50f, 18f, 18f, 18f)]
	public void OdometerDialsRollWithTheDistance (float distance, float dial0, float dial1, float dial2) {
		Game game = new Game("LEVEL0");
		// totalDistance is private to JCar, and GetField on the derived JControlledCar type does
		// not return a base class's private fields, so the field is looked up on typeof(JCar).
		typeof(JCar).GetField("totalDistance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Truck, distance);
		// One 0.02 s step lets the dials follow the new distance before they are read.
		game.Run("wait 0.02");
		AssertAngle(dial0, Game.Obj("odometer0").transform.eulerAngles.x);
		AssertAngle(dial1, Game.Obj("odometer1").transform.eulerAngles.x);
		AssertAngle(dial2, Game.Obj("odometer2").transform.eulerAngles.x);
	}

	/// <summary>
	/// The drive type decides which wheels get motor torque. Wheel 0 is read as a front wheel and
	/// wheel 2 as a back one, and every type must still move the truck forward along z.
	/// </summary>
	[Theory]
	[InlineData(JWheelType.Front, true, false)]
	[InlineData(JWheelType.Back, false, true)]
	[InlineData(JWheelType.All, true, true)]
	public void TheDriveTypePowersItsWheels (JWheelType drive, bool front, bool back) {
		Game game = new Game("LEVEL0");
		Truck.wheelDrive = drive;
		game.Run("hold up 0.1");
		Assert.Equal(front, Truck.wheels[0].col.motorTorque > 0);
		Assert.Equal(back, Truck.wheels[2].col.motorTorque > 0);
		Assert.True(Truck.transform.position.z > 0);
	}

	[Fact]
	public void ReverseGearDrivesBackAndTheDistanceCountsDown () {
		Game game = new Game("LEVEL0");
		// g turns automatic off first; with it on, a throttle after page down is expected to come
		// back to first gear (see AutomaticGearsFollowThePedal).
		game.Run("key g", "key page down", "hold up 1");
		Assert.Equal(0, Truck.CurrentGear);
		Assert.True(Truck.transform.position.z < -1);
		// CurrentSpeed is the z velocity in km/h (m/s × 3.6), so it is negative here;
		// TotalDistance follows the signed z position within half a unit.
		Assert.InRange(Truck.CurrentSpeed, Truck.rigidbody.velocity.z * 3.6f - 1, Truck.rigidbody.velocity.z * 3.6f + 1);
		Assert.InRange(Truck.TotalDistance, Truck.transform.position.z - 0.5f, Truck.transform.position.z + 0.5f);
		// MotorRPM must sit within 5% of 20 times the back wheel's rpm. The wheel stub derives
		// that rpm from forward speed, so at 2 m/s and radius 0.5 it is 2 / (2π·0.5) · 60 ≈ 38.2,
		// giving about 764.
		Assert.InRange(Truck.MotorRPM, Math.Abs(Truck.wheels[2].col.rpm * 20) * 0.95f, Math.Abs(Truck.wheels[2].col.rpm * 20) * 1.05f);
	}

	/// <summary>
	/// Only the truck counts at a port, and only at the next port in order: port1 entered first and
	/// port0 entered by the crate both stay unpassed.
	/// </summary>
	[Fact]
	public void OnlyTheTrackedBodyPassesPortsInOrderAndTheNeedlePointsOn () {
		Game game = new Game("LEVEL0");
		JFinish finish = Game.Get<JFinish>("finish");
		game.Run("wait 0.02", "enter port1 truck");
		Assert.False(Game.Get<JPort>("port1").passed);
		game.Run("enter port0 crate");
		Assert.False(Game.Get<JPort>("port0").passed);
		game.Run("enter port0 truck");
		Assert.True(Game.Get<JPort>("port0").passed);
		// Once port0 is passed the finish aims at port1; after the last port it aims at its own
		// position.
		Assert.Equal(Game.Obj("port1").transform.position, finish.Target());
		// atan2(20, 100) ≈ 11.3 degrees, the yaw of a direction 20 units along x for each 100
		// along z.
		AssertAngle(Mathf.Atan2(20, 100) * Mathf.Rad2Deg, Game.Obj("needle").transform.eulerAngles.y);
		game.Run("enter port1 truck", "enter port2 truck");
		Assert.Equal(finish.transform.position, finish.Target());
	}

	/// <summary>
	/// Counts active ghosts by name, since Engine.Objects also holds inactive objects.
	/// </summary>
	static int Ghosts () { return Engine.Objects.Count(g => g.name == "ghost" && g.activeInHierarchy); }

	[Fact]
	public void TeleportsMoveTheTruckAndSpawnAGhostThatReplaysTheStretch () {
		Game game = new Game("LEVEL0");
		game.Run("wait 0.1", "enter teleport truck");
		// The first teleport, before any driving, moves the truck but spawns no ghost. After half
		// a second of driving, the next teleport spawns one, which is gone 0.6 s later.
		Assert.Equal(new Vector3(100, 0.1f, 100), Truck.transform.position);
		Assert.Equal(0, Ghosts());
		game.Run("hold up 0.5", "enter teleport truck");
		Assert.Equal(1, Ghosts());
		game.Run("wait 0.6");
		Assert.Equal(0, Ghosts());
	}

	/// <summary>
	/// A start of -1 is no valid stamp, so the ghost must be gone after one 0.02 s step. For 2..4
	/// the ghost starts at stamp 2 and replays three stamps in 3 × 0.02 = 0.06 s. It then sits at
	/// stamp 4's position plus one step of its velocity and is destroyed one step later.
	/// </summary>
	[Theory]
	[InlineData(-1, 0)]
	[InlineData(2, 4)]
	public void AGhostReplaysFromAValidStampThroughItsEnd (int start, int end) {
		Game game = new Game("LEVEL0");
		game.Run("hold up 0.2");
		JRecordRoute record = Game.Get<JRecordRoute>("truck");
		// Copies the spawner's original ghost so Activate can be called with chosen stamps.
		JGhostCar ghost = (JGhostCar)UnityEngine.Object.Instantiate(Game.Get<JSpawnGhosts>("truck").original);
		ghost.Activate(start, end);
		if (start >= 0) {
			Assert.Equal(record.GetHistory(start).pos, ghost.transform.position);
			game.Run("wait " + (end - start + 1) * 0.02);
			// A Unity Object converts to false once destroyed, which is how the ghost's end is
			// checked.
			Assert.True(ghost.gameObject);
			Assert.Equal(record.GetHistory(end).pos + record.GetHistory(end).vel * 0.02f, ghost.transform.position);
		}
		game.Run("wait 0.02");
		Assert.False(ghost.gameObject);
	}

	/// <summary>
	/// R must stop the truck, clear its pitch and roll, and set its height to 1. With the
	/// Horizontal axis held at 1, the yaw is expected to end at 50 rather than the 45 set here.
	/// </summary>
	[Fact]
	public void RStopsTheCarUprightOnItsHeadingAndLiftsIt () {
		Game game = new Game("LEVEL0");
		game.Run("wait 0.02");
		Truck.transform.rotation = Quaternion.Euler(30, 45, 20);
		Truck.rigidbody.velocity = new Vector3(1, 0, 3);
		game.Run("axis Horizontal 1", "key r");
		Assert.Equal(Vector3.zero, Truck.rigidbody.velocity);
		Assert.Equal(1f, Truck.transform.position.y, 3);
		Assert.Equal(new Vector3(0, 50, 0), Truck.transform.eulerAngles);
	}

	/// <summary>
	/// A hit at relative speed 3 leaves the crate kinematic. One at 8 frees it, lifts it to
	/// 0.5–0.6, sends it toward -x and upward, and removes its JCollateralDamage, so it acts only
	/// once.
	/// </summary>
	[Fact]
	public void AFastHitFreesPushesAndLiftsTheCrateOnce () {
		Game game = new Game("LEVEL0");
		Rigidbody crate = Game.Get<Rigidbody>("crate");
		game.Run("wait 0.02", "hit crate truck 3");
		Assert.True(crate.isKinematic);
		game.Run("hit crate truck 8");
		Assert.False(crate.isKinematic);
		Assert.InRange(crate.transform.position.y, 0.5f, 0.6f);
		Assert.True(crate.velocity.x < -1 && crate.velocity.y > 0);
		Assert.Null(crate.GetComponent<JCollateralDamage>());
	}

	[Fact]
	public void TheBirdPlaysOnlyReadyClipsNowAndThen () {
		Game game = new Game("LEVEL0");
		// Clip 1 is marked not ready; the long wait gives the occasional calls room to play clip
		// 0, and clip 1 must never sound.
		Game.Get<JBird>("bird").sounds[1].isReadyToPlay = false;
		string heard = game.Run("wait 300");
		Assert.Contains("[audio] squawk", heard);
		Assert.DoesNotContain("[audio] tweet", heard);
	}

	/// <summary>
	/// Builds a touch command at the centre of the named GUITexture's screen rect with the given
	/// phase.
	/// </summary>
	static string Touch (string name, string phase) {
		Vector2 p = Game.Get<GUITexture>(name).GetScreenRect().center;
		return "touch " + p.x + " " + p.y + " " + phase;
	}

	/// <summary>
	/// Pedal flags last one frame, so a wait clears them. Gear is set by Began followed by
	/// Stationary, and a fresh Began after a wait leaves it clear; the up key sets accelG as the
	/// drive pedal does.
	/// </summary>
	[Fact]
	public void TouchPedalsSetTheirFlagsForThatFrame () {
		Game game = new Game("LEVEL0");
		game.Run("wait 0.02", Touch("touchDrive", "Began"));
		Assert.True(multitouch1.accelG);
		game.Run("wait 0.02");
		Assert.False(multitouch1.accelG);
		game.Run(Touch("touchBrake", "Stationary"));
		Assert.True(multitouch1.deAccelG);
		game.Run(Touch("touchGear", "Began"), Touch("touchGear", "Stationary"));
		Assert.True(multitouch1.gearG);
		game.Run("wait 0.02", Touch("touchGear", "Began"));
		Assert.False(multitouch1.gearG);
		game.Run("key up");
		Assert.True(multitouch1.accelG);
	}

	/// <summary>
	/// Each x y phase triple is one finger: 640,60 holds the throttle while 144,304 grabs the
	/// wheel. Moving that finger 64 px right turns the wheel to between -10 and -11 degrees, and
	/// lifting it leaves 0.1. A press at 544,60 brakes and drops the throttle, a move to 736,60
	/// reverses, and a frame with no touch clears all three.
	/// </summary>
	[Fact]
	public void TheTouchWheelTurnsWhileHeldAndPedalsFollowTouches () {
		Game game = new Game("LEVEL0");
		game.Run("wait 0.02", "touch 640 60 Stationary 144 304 Began", "touch 640 60 Stationary 144 304 Moved");
		Assert.Equal(0f, multi.angle, 2);
		game.Run("touch 208 304 Moved");
		Assert.InRange(multi.angle, -11f, -10f);
		game.Run("touch 208 304 Ended");
		Assert.Equal(0.1f, multi.angle);
		game.Run("touch 640 60 Began");
		Assert.True(multi.isacc);
		game.Run("wait 0.02", "touch 544 60 Began");
		Assert.True(multi.isbrak);
		Assert.False(multi.isacc);
		game.Run("touch 736 60 Moved");
		Assert.True(multi.isrev);
		game.Run("wait 0.02");
		Assert.False(multi.isacc || multi.isbrak || multi.isrev);
	}

	/// <summary>
	/// player.camview, not Game's private Player, starts at view 1. Throttle gives car2's wheels
	/// torque and the down key takes it to near zero. A drag steers the front wheel past 10
	/// degrees, two clicks at 100,420 reach view 3 and a third shows label 1, and pause shows
	/// pausescreen and stops time.
	/// </summary>
	[Fact]
	public void TheAlternativeCarDrivesItsWheelsPausesAndCyclesItsCamera () {
		Game game = new Game("LEVEL0");
		player.camview = 1;
		game.Run("hold up 0.2");
		Assert.True(Game.Get<WheelCollider>("car2wheel2").motorTorque > 1);
		game.Run("hold down 1");
		Assert.InRange(Game.Get<WheelCollider>("car2wheel2").motorTorque, 0f, 0.1f);
		game.Run("press 100 180", "move 164 116", "wait 0.04");
		Assert.True(Game.Get<WheelCollider>("car2wheel0").steerAngle > 10);
		game.Run("release");
		game.Run("click 100 420", "click 100 420");
		Assert.Equal(3, player.camview);
		Assert.Contains("label: 1", game.Run("click 100 420", "gui"));
		game.Run("click pause");
		Assert.True(Engine.Objects.Last(g => g.name == "pausescreen").activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>
	/// car2 hitting an obstacle keeps LEVEL0 and sets isTryagainShowing; reaching Destination loads
	/// levelcomplete and leaves the flag false.
	/// </summary>
	[Theory]
	[InlineData("obstacle", "LEVEL0")]
	[InlineData("Destination", "levelcomplete")]
	public void TheAlternativeCarFailsOrCompletesTheLevel (string what, string scene) {
		Game game = new Game("LEVEL0");
		game.Run("wait 0.02", "hit car2 " + what + " 2", "wait 0.02");
		Assert.Equal(scene, Game.Scene);
		Assert.Equal(what == "obstacle", JControlledCar.isTryagainShowing);
	}

	/// <summary>
	/// 0.1 s is five 0.02 s frames, so the test script's line must show a count of five, and
	/// nothing printed may be an exception.
	/// </summary>
	[Fact]
	public void TestFilePrintsEachFrameAndShowArrowDoesNothing () {
		Game game = new Game("LEVEL0");
		string shown = game.Run("wait 0.1");
		Assert.Contains("this is // test (x5)", shown);
		Assert.DoesNotContain("Exception", shown);
	}
}

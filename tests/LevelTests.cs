// A level from set-up to its end, and the rules the truck's run rests on.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	/// <summary>
	/// GameObject.Find returns only active objects, unlike Game.Obj, so the truck must be active
	/// when this is read.
	/// </summary>
	static JControlledCar Truck { get { return GameObject.Find("truck").GetComponent<JControlledCar>(); } }

	/// <summary>
	/// LEVEL5 set-up must ask for the GAME_PLAY ad, put the truck on Playerpos, take 5 as the
	/// current level, hide the pause and try-again pages, and start in camera view 1.
	/// </summary>
	[Fact]
	public void LevelSetUpPlacesTheSelectedTruckAndHidesThePages () {
		Game game = new Game("LEVEL5");
		Assert.Contains("[ads] ShowAd GAME_PLAY", game.Run("wait 0.1"));
		Assert.Equal(Game.Obj("Playerpos").transform.position, Truck.transform.position);
		Assert.Equal(5, JControlledCar.currentlevel);
		Assert.False(Game.Obj("pausescreen").activeSelf);
		Assert.False(Game.Obj("tryagainPageNew").activeSelf);
		Assert.Equal(1, JControlledCar.camview);
	}

	/// <summary>
	/// Levels 1 and 7 show the first arrow, and levels 2 and 4 show the truck lights; the help
	/// pop-up is found only on level 1. On level 4 the second and third arrows start hidden, and
	/// triggers 7 and 9 show the first and third.
	/// </summary>
	[Theory]
	[InlineData(1, true, false)]
	[InlineData(2, false, true)]
	[InlineData(4, false, true)]
	[InlineData(7, true, false)]
	public void ArrowsLightsAndHelpFollowTheLevel (int level, bool arrow, bool lights) {
		Game game = new Game("LEVEL" + level);
		game.Run("wait 0.1");
		Assert.Equal(arrow, Game.Obj("arw01ToBeHide").activeSelf);
		Assert.Equal(lights, Game.Obj("TruckLights").activeSelf);
		Assert.Equal(level == 1, GameObject.Find("helpPop") != null);
		if (level == 4) Assert.False(Game.Obj("arw01ToBeHide2").activeSelf || Game.Obj("arw01ToBeHide3").activeSelf);
		if (level != 4) return;
		game.Run("enter truck trigger7", "enter truck trigger9");
		Assert.True(Game.Obj("arw01ToBeHide").activeSelf && Game.Obj("arw01ToBeHide3").activeSelf);
	}

	/// <summary>
	/// After the three cubes, the start button is still hidden 2.9 s on and shown 3.1 s on, with
	/// the instructions up and the truck kinematic. Start hides the play buttons and brings them
	/// back between 0.3 and 0.4 s later. It also frees the truck, shows the timer, hides the
	/// instructions and switches to camera view 3.
	/// </summary>
	[Fact]
	public void LoadsShowTheStartButtonAndStartFreesTheTruck () {
		Game game = new Game("LEVEL1");
		game.Run("wait 0.1", "enter truck Cube1", "enter truck Cube2", "enter truck Cube3", "wait 2.9");
		Assert.False(Game.Obj("start").activeSelf);
		game.Run("wait 0.2");
		Assert.True(Game.Obj("start").activeSelf);
		Assert.True(Game.Obj("instructionsPG").activeSelf);
		Assert.True(Truck.rigidbody.isKinematic);
		game.Run("click start", "wait 0.3");
		Assert.False(Game.Obj("NewPlayareabtns").activeSelf);
		game.Run("wait 0.1");
		Assert.True(Game.Obj("NewPlayareabtns").activeSelf);
		Assert.False(Truck.rigidbody.isKinematic);
		Assert.True(Game.Obj("timerBG").activeSelf);
		Assert.False(Game.Obj("instructionsPG").activeSelf);
		Assert.Equal(3, JControlledCar.camview);
		Assert.True(moveCarNow.startnow1);
	}

	/// <summary>
	/// Without Cube2 the start button never shows and a start click does nothing; trigger7 does not
	/// count as a cube. Touching Cube2 last still shows the button 3.1 s later.
	/// </summary>
	[Fact]
	public void NoStartButtonUntilEveryCubeIsTouched () {
		Game game = new Game("LEVEL1");
		game.Run("wait 0.1", "enter truck trigger7", "enter truck Cube1", "wait 3.1", "enter truck Cube3", "wait 3.1");
		Assert.False(Game.Obj("start").activeSelf);
		game.Run("click start", "wait 0.5");
		Assert.False(JControlledCar.started);
		game.Run("enter truck Cube2", "wait 3.1");
		Assert.True(Game.Obj("start").activeSelf);
	}

	/// <summary>
	/// Entering trigger7 while the cubes' wait runs must not undo the start: 2.5 s after the click
	/// the truck stays free and the button hidden.
	/// </summary>
	[Fact]
	public void AStartWaitStillPendingDoesNotHoldTheStartedTruck () {
		Game game = new Game("LEVEL1");
		game.Run("wait 0.1", "enter truck Cube1", "enter truck Cube2", "enter truck Cube3", "wait 2", "enter truck trigger7", "wait 1.1", "click start", "wait 2.5");
		Assert.True(JControlledCar.started);
		Assert.False(Truck.rigidbody.isKinematic || Game.Obj("start").activeSelf);
	}

	[Fact]
	public void DrivingMovesTheTruckShiftsAndSteers () {
		Game game = Game.Started("LEVEL1");
		JControlledCar car = Truck;
		// Two seconds on the drive button must carry the truck past z 5 and above first gear.
		game.Run("press drive", "wait 2", "release");
		Assert.True(car.transform.position.z > 5);
		Assert.True(car.CurrentGear > 1);
		game.Run("hold down 0.1");
		// Holding the brake is expected to raise the body's drag to 5.
		Assert.Equal(5f, car.rigidbody.drag);
		// A drag on the wheel from 100,180 to 164,116 must turn only the front wheel, by more than
		// 10 degrees to the negative (left) side.
		game.Run("press 100 180", "move 164 116", "wait 0.04");
		Assert.True(car.wheels[0].col.steerAngle < -10);
		Assert.Equal(0f, car.wheels[2].col.steerAngle);
		// A swipe on the gear button to 297,300 selects reverse and clears swipegear, and three
		// seconds of throttle then give a negative speed; a swipe to 297,0 sets swipegear.
		game.Run("release", "press gearset", "move 297 300", "release", "hold up 0.1");
		Assert.False(swipe1.swipegear);
		Assert.Equal(0, car.CurrentGear);
		game.Run("hold up 3");
		Assert.True(car.CurrentSpeed < 0);
		game.Run("press gearset", "move 297 0", "release");
		Assert.True(swipe1.swipegear);
	}

	/// <summary>
	/// Page up from the first gear gives 2, and two page downs reach reverse; g turns automatic
	/// off. t cycles the drive: the first press gives Front and releases the front wheel's brake,
	/// and two more reach Back.
	/// </summary>
	[Fact]
	public void KeysShiftToggleAutomaticAndCycleTheDrive () {
		Game game = new Game("LEVEL1");
		game.Run("wait 0.1", "key page up");
		Assert.Equal(2, Truck.CurrentGear);
		game.Run("key page down", "key page down");
		Assert.Equal(0, Truck.CurrentGear);
		game.Run("key g");
		Assert.False(Truck.automatic);
		Truck.wheels[0].col.brakeTorque = 10;
		game.Run("key t");
		Assert.Equal(JWheelType.Front, Truck.wheelDrive);
		Assert.Equal(0f, Truck.wheels[0].col.brakeTorque);
		game.Run("key t", "key t");
		Assert.Equal(JWheelType.Back, Truck.wheelDrive);
	}

	/// <summary>
	/// With the automatic box on, a gear picked by keys gives way to first once the throttle is
	/// held (rows one and three), while reverse picked by swipe stays at 0.
	/// </summary>
	[Theory]
	[InlineData("page up", 3, false, 1)]
	[InlineData("page up", 0, true, 0)]
	[InlineData("page down", 1, false, 1)]
	public void AutomaticGearsFollowThePedal (string key, int shifts, bool reverse, int gear) {
		Game game = Game.Started("LEVEL1");
		for (int i = 0; i < shifts; i++) game.Run("key " + key);
		if (reverse) game.Run("press gearset", "move 297 300", "release");
		game.Run("hold up 0.1");
		Assert.Equal(gear, Truck.CurrentGear);
	}

	/// <summary>
	/// The camera button at 49,450 cycles view 3 to 4, then 2, then back to 3. View 2 shows the
	/// driver and puts the camera at drivepos. View 3 hides the driver and sets the camera 20 to 30
	/// units off horizontally, on the far side from Driverposition; reversing for a second must
	/// then move the truck away from the camera's side.
	/// </summary>
	[Fact]
	public void TimerCountsAndTheCameraButtonCyclesViews () {
		Game game = Game.Started("LEVEL1");
		game.Run("wait 2");
		Assert.Contains("label: 00:02", game.Run("gui"));
		game.Run("click 49 450");
		Assert.Equal(4, JControlledCar.camview);
		game.Run("click 49 450", "wait 0.1");
		Assert.Equal(2, JControlledCar.camview);
		Assert.True(Game.Obj("driver").activeSelf);
		Assert.Equal(JControlledCar.drivepos, Camera.main.transform.position);
		game.Run("click 49 450", "wait 0.1");
		Assert.Equal(3, JControlledCar.camview);
		Assert.False(Game.Obj("driver").activeSelf);
		Vector3 behind = Camera.main.transform.position - Truck.transform.position, from = Truck.transform.position;
		Assert.InRange(new Vector3(behind.x, 0, behind.z).magnitude, 20f, 30f);
		Assert.True(Vector3.Dot(behind, Game.Obj("Driverposition").transform.position - from) < 0);
		game.Run("press gearset", "move 297 300", "release", "press drive", "wait 1", "release");
		Assert.True(Vector3.Dot(behind, Truck.transform.position - from) < -1);
	}

	/// <summary>
	/// Setting startTime 65.5 s back gives 65 whole seconds: 65 / 60 = 1 minute and 65 % 60 = 5
	/// seconds, shown as 01:05.
	/// </summary>
	[Fact]
	public void TheTimerShowsMinutesAndSeconds () {
		Game game = Game.Started("LEVEL1");
		newsmoothfollow.startTime = Time.time - 65.5f;
		Assert.Contains("label: 01:05", game.Run("wait 0.02", "gui"));
	}

	/// <summary>
	/// A hit on an obstacle at relative speed 3 must show the try-again page, hide the play
	/// buttons, stop time and ask for the LEVEL_FAIL ad within 0.2 s.
	/// </summary>
	[Fact]
	public void HittingAnObstacleFailsTheLevel () {
		Game game = Game.Started("LEVEL2");
		game.Run("hit truck obstacle 3");
		Assert.True(Game.Obj("tryagainPageNew").activeSelf);
		Assert.False(Game.Obj("NewPlayareabtns").activeSelf);
		Assert.Contains("[ads] ShowAd LEVEL_FAIL", game.Run("wait 0.2"));
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>
	/// Level 3's destination leads to NewLevelcomplete and level 12's to NewGameWin.
	/// </summary>
	[Theory]
	[InlineData(3, "NewLevelcomplete")]
	[InlineData(12, "NewGameWin")]
	public void ReachingTheDestinationCompletesTheLevel (int level, string scene) {
		Game game = new Game("LEVEL" + level);
		game.Run("wait 0.1", "hit truck Destination 1");
		Assert.Equal(scene, Game.Scene);
	}

	/// <summary>
	/// The volume is set to 0.5 before the retry, so the reload must set it again from the mute
	/// state: 1 unmuted, 0 muted. The retry must also restart time.
	/// </summary>
	[Theory]
	[InlineData(false, 1f)]
	[InlineData(true, 0f)]
	public void TryAgainReloadsTheLevel (bool muted, float volume) {
		Game game = Game.Started("LEVEL2");
		if (muted) game.Run("click pause", "wait 0.1", "click mute", "click close");
		Assert.Equal(volume, AudioListener.volume);
		game.Run("hit truck obstacle 3", "wait 0.2");
		AudioListener.volume = 0.5f;
		Assert.Contains("[scene] LEVEL2", game.Run("click tryagainBtn"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(volume, AudioListener.volume);
	}

	/// <summary>
	/// Home on the try-again page goes to Menu, and mgames asks for more games.
	/// </summary>
	[Theory]
	[InlineData("tryagainHomeBtn", "[scene] Menu")]
	[InlineData("tryMGamesBtn", "[ads] ShowMoreGames")]
	public void TryAgainPageButtons (string button, string shown) {
		Game game = Game.Started("LEVEL2");
		game.Run("hit truck obstacle 3", "wait 0.2");
		Assert.Contains(shown, game.Run("click " + button));
	}

	/// <summary>
	/// Pause stops time and silences the listener; close restores both to 1.
	/// </summary>
	[Fact]
	public void PauseStopsTimeAndCloseResumes () {
		Game game = new Game("LEVEL2");
		game.Run("wait 0.1", "click pause", "wait 0.1");
		Assert.True(Game.Obj("pausescreen").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		game.Run("click close");
		Assert.False(Game.Obj("pausescreen").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	/// <summary>
	/// On the pause page, retry reloads LEVEL2, home goes to NewMenu rather than the try-again
	/// page's Menu, and mgames asks for more games.
	/// </summary>
	[Theory]
	[InlineData("retry", "[scene] LEVEL2")]
	[InlineData("home", "[scene] NewMenu")]
	[InlineData("mgames", "[ads] ShowMoreGames")]
	public void PausePageButtons (string button, string shown) {
		Game game = new Game("LEVEL2");
		game.Run("wait 0.1", "click pause", "wait 0.1");
		Assert.Contains(shown, game.Run("click " + button));
	}

	/// <summary>
	/// While the try-again page shows, a pause click must not open the pause screen.
	/// </summary>
	[Fact]
	public void PauseIsIgnoredWhileTheTryAgainPageShows () {
		Game game = Game.Started("LEVEL2");
		game.Run("hit truck obstacle 3", "click pause", "wait 0.1");
		Assert.False(Game.Obj("pausescreen").activeSelf);
	}

	/// <summary>
	/// The traffic car's speed is raised to 100 so it can cover the stretch in a second. It first
	/// sits on waypoint 0 with still tyres. Once moveCarNow.startnow1 is set the tyres spin, and
	/// within a second the car is within 2 units of waypoint 1 and disabled.
	/// </summary>
	[Fact]
	public void TrafficHeadsAlongItsWaypointsOnceStartedAndTyresSpin () {
		Game game = new Game("LEVEL1");
		game.Run("wait 0.1");
		wpobstacle car = Game.Get<wpobstacle>("straightMovingCars1");
		car.speed = 100;
		game.Run("wait 1");
		Assert.Equal(car.waypoints[0].position, car.transform.position);
		float tyre = Game.Obj("tyre1").transform.eulerAngles.z;
		game.Run("wait 0.1");
		Assert.Equal(tyre, Game.Obj("tyre1").transform.eulerAngles.z);
		moveCarNow.startnow1 = true;
		game.Run("wait 0.1");
		Assert.True(wpobstacle.tyrespin);
		Assert.NotEqual(tyre, Game.Obj("tyre1").transform.eulerAngles.z);
		game.Run("wait 1");
		Assert.InRange(Vector3.Distance(car.waypoints[1].position, car.transform.position), 0f, 2f);
		Assert.False(car.enabled);
	}
}

// The screens before and after a level.
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// With TotalUnlockedLevs already 5, the intro must keep it, seed the missing unlock keys with
	/// false, create Score, and ask for both menu ads. A click at 10,10 stays on NewMenu. continu
	/// leads to SteerSelection between 0.3 and 0.4 s later, with TruckSelection named as the scene
	/// for Loading.
	/// </summary>
	[Fact]
	public void IntroSeedsMissingKeysAsksAdsAndContinues () {
		Game game = new Game();
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 5);
		game.Load("NewMenu");
		string shown = game.Run("wait 1.6");
		Assert.Contains("[ads] ShowPopupAd MENU", shown);
		Assert.Contains("[ads] ShowAd MENU", shown);
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.Truck5unlocked));
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.gplusclicked));
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		Assert.True(PlayerPrefs.HasKey(GameEnums.Score));
		game.Run("wait 1", "click 10 10", "wait 0.5");
		Assert.Equal("NewMenu", Game.Scene);
		game.Run("click continu", "wait 0.3");
		Assert.Equal("NewMenu", Game.Scene);
		game.Run("wait 0.1");
		Assert.Equal("SteerSelection", Game.Scene);
		Assert.Equal("TruckSelection", Loading.levelName);
	}

	/// <summary>
	/// After 3.5 s on Menu, which asks for the LEVEL_FAIL ad, each button loads its scene at once;
	/// help leads to Store.
	/// </summary>
	[Theory]
	[InlineData("PlayBtn", "TruckSelection")]
	[InlineData("SettingsBtn", "settingsnew")]
	[InlineData("help", "Store")]
	public void MainMenuButtonsLoadTheirScenes (string button, string scene) {
		Game game = new Game("Menu");
		Assert.Contains("[ads] ShowAd LEVEL_FAIL", game.Run("wait 3.5"));
		game.Run("click " + button);
		Assert.Equal(scene, Game.Scene);
	}

	/// <summary>
	/// rateUs opens the market on its first click only; a second click prints no URL.
	/// </summary>
	[Fact]
	public void RateUsOpensTheMarketOnlyOnce () {
		Game game = new Game("Menu");
		game.Run("wait 3.5");
		Assert.Contains("[url] market://", game.Run("click rateUs"));
		Assert.DoesNotContain("[url]", game.Run("click rateUs"));
	}

	/// <summary>
	/// MgamesCamer starts inactive, is shown after 2 s, and its button then asks for more games.
	/// </summary>
	[Fact]
	public void MoreGamesShowsItsCameraAfterTwoSecondsAndAsksForMoreGames () {
		Game game = new Game("Menu");
		Assert.False(Game.Obj("MgamesCamer").activeSelf);
		game.Run("wait 2.1");
		Assert.True(Game.Obj("MgamesCamer").activeSelf);
		Assert.Contains("[ads] ShowMoreGames", game.Run("wait 1.5", "click mgames"));
	}

	/// <summary>
	/// Loading must open whatever scene Loading.levelName holds.
	/// </summary>
	[Fact]
	public void LoadingLoadsTheSceneNamedInLevelName () {
		Game game = new Game();
		Loading.levelName = "settingsnew";
		game.Load("Loading");
		game.Run("wait 0.02");
		Assert.Equal("settingsnew", Game.Scene);
	}

	/// <summary>
	/// With no saved side the steering defaults to Right, which shows leftsteer, and LEVEL1 then
	/// puts the brake at 0.72 and the drive at 0.85. The button switches to Left and rightsteer,
	/// and the pedals move to 0.05 and 0.18, the same 0.13 gap shifted by 0.67.
	/// </summary>
	[Fact]
	public void SteeringSideFlipsAndPlacesThePedals () {
		Game game = new Game("SteerSelection");
		game.Run("wait 0.1");
		Assert.Equal("Right", PlayerPrefs.GetString(Steersetting.SteerSelection));
		Assert.True(Game.Obj("leftsteer").activeSelf);
		Assert.False(Game.Obj("rightsteer").activeSelf);
		game.Run("scene LEVEL1", "wait 0.1");
		Assert.Equal(0.72f, Game.Obj("brake").transform.localPosition.x, 3);
		Assert.Equal(0.85f, Game.Obj("drive").transform.localPosition.x, 3);
		game.Run("scene SteerSelection", "wait 0.1", "click steeringbtn", "wait 0.5");
		Assert.Equal("Left", PlayerPrefs.GetString(Steersetting.SteerSelection));
		Assert.True(Game.Obj("rightsteer").activeSelf);
		Assert.False(Game.Obj("leftsteer").activeSelf);
		game.Run("scene LEVEL1", "wait 0.1");
		Assert.Equal(0.05f, Game.Obj("brake").transform.localPosition.x, 3);
		Assert.Equal(0.18f, Game.Obj("drive").transform.localPosition.x, 3);
	}

	/// <summary>
	/// A side saved before the first visit must not be reset to Right.
	/// </summary>
	[Fact]
	public void ASavedSteeringSideStaysAtFirstStart () {
		Game game = new Game();
		PlayerPrefs.SetString(Steersetting.SteerSelection, "Left");
		game.Load("SteerSelection");
		game.Run("wait 0.1");
		Assert.Equal("Left", PlayerPrefs.GetString(Steersetting.SteerSelection));
		Assert.True(Game.Obj("rightsteer").activeSelf);
	}

	/// <summary>
	/// Each button dims below half alpha at once, but the scene changes only after the wait; campos
	/// reloads SteerSelection itself.
	/// </summary>
	[Theory]
	[InlineData("steeringnext", "TruckSelection")]
	[InlineData("steerhomebtn", "Menu")]
	[InlineData("backboardbig1", "LEVEL1")]
	[InlineData("campos", "SteerSelection")]
	public void SteerSelectionButtonsDimAndGoOn (string button, string scene) {
		Game game = new Game("SteerSelection");
		game.Run("wait 0.1", "click " + button);
		Assert.True(Game.Get<GUITexture>(button).color.a < 0.5f);
		Assert.Equal("SteerSelection", Game.Scene);
		game.Run("wait 0.75");
		Assert.Equal(scene, Game.Scene);
	}

	/// <summary>
	/// The more-games button must ask for more games within 0.4 s.
	/// </summary>
	[Fact]
	public void SteerSelectionMoreGamesAsksForMoreGames () {
		Game game = new Game("SteerSelection");
		Assert.Contains("[ads] ShowMoreGames", game.Run("wait 0.1", "click moregamesbtn", "wait 0.4"));
	}

	/// <summary>
	/// Picking steer3 sets SELECTEDSTEER to 3 and moves the patch to its x. Within 0.1 s the steer
	/// has started turning, and by 1.6 s its z angle rests at 270, that is -90.
	/// </summary>
	[Fact]
	public void SteerPickerSelectsMarksAndTurnsTheSteer () {
		Game game = new Game("SteerSelection");
		game.Run("wait 0.1", "click steer3", "wait 0.1");
		Assert.Equal(3, Steerbtn.SELECTEDSTEER);
		Assert.True(Game.Obj("patch").activeSelf);
		Assert.Equal(Game.Obj("steer3").transform.position.x, Game.Obj("patch").transform.position.x, 3);
		Assert.InRange(Game.Obj("steer3").transform.eulerAngles.z, 1f, 90f);
		game.Run("wait 1.5");
		Assert.Equal(270f, Game.Obj("steer3").transform.eulerAngles.z, 1);
		game.Run("click factnextbtn");
		Assert.Equal("TruckSelection", Game.Scene);
	}

	/// <summary>
	/// The row's x is -30 per clickCount, so 1 gives -30 and 2 gives -60. The arrows at 722,194 and
	/// 113,194 step the count up and down. From 1, four more nexts stop at 4 (-120), so the count
	/// is capped there, and two backs reach -60. mgames also turns truck4, and help reaches Store
	/// between 0.3 and 0.4 s.
	/// </summary>
	[Fact]
	public void TruckBrowsingStepsClickCountAndSlidesTheRow () {
		Game game = new Game("TruckSelection");
		game.Run("wait 0.1", "click nxt", "wait 0.2");
		Assert.Equal(1, SelectCar.clickCount);
		Assert.Equal(-30f, Game.Obj("Bikes").transform.position.x, 2);
		game.Run("click 722 194", "wait 0.2");
		Assert.Equal(2, SelectCar.clickCount);
		Assert.Equal(-60f, Game.Obj("Bikes").transform.position.x, 2);
		game.Run("click 113 194", "wait 0.2");
		Assert.Equal(1, SelectCar.clickCount);
		Assert.Equal(-30f, Game.Obj("Bikes").transform.position.x, 2);
		for (int i = 0; i < 4; i++) game.Run("click nxt", "wait 0.2");
		Assert.Equal(4, SelectCar.clickCount);
		Assert.Equal(-120f, Game.Obj("Bikes").transform.position.x, 2);
		game.Run("click 113 194", "wait 0.2", "click 113 194", "wait 0.2");
		Assert.Equal(-60f, Game.Obj("Bikes").transform.position.x, 2);
		float turned = Game.Obj("truck4").transform.eulerAngles.y;
		Assert.Contains("[ads] ShowMoreGames", game.Run("click mgames"));
		Assert.NotEqual(turned, Game.Obj("truck4").transform.eulerAngles.y);
		game.Run("click help", "wait 0.3");
		Assert.Equal("TruckSelection", Game.Scene);
		game.Run("wait 0.1");
		Assert.Equal("Store", Game.Scene);
	}

	/// <summary>
	/// Home returns to NewMenu and play goes to level selection within 0.4 s.
	/// </summary>
	[Theory]
	[InlineData("home", "NewMenu")]
	[InlineData("PlayBtn", "newSelectLevel")]
	public void TruckSelectionButtonsLeave (string button, string scene) {
		Game game = new Game("TruckSelection");
		game.Run("wait 0.1", "click " + button, "wait 0.4");
		Assert.Equal(scene, Game.Scene);
	}

	/// <summary>
	/// With clickCount 0, after 12 s truck1 must have risen to about 18 and truck3 sunk to about
	/// -15.
	/// </summary>
	[Fact]
	public void TheTruckAtClickCountRisesAndTheOthersSink () {
		Game game = new Game("TruckSelection");
		game.Run("wait 12");
		Assert.InRange(Game.Obj("truck1").transform.position.y, 17.5f, 18.1f);
		Assert.InRange(Game.Obj("truck3").transform.position.y, -15f, -14.5f);
	}

	/// <summary>
	/// lock3 hides somewhere between 1 and 4 unlocked levels, lock4 between 4 and 6, and lock5
	/// between 6 and 8; fbshare starts hidden in every row.
	/// </summary>
	[Theory]
	[InlineData(1, true, true, true)]
	[InlineData(4, false, true, true)]
	[InlineData(6, false, false, true)]
	[InlineData(8, false, false, false)]
	public void LocksHideAsLevelsUnlock (int unlocked, bool lock3, bool lock4, bool lock5) {
		Game game = new Game();
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, unlocked);
		PlayerPrefs.SetString(GameEnums.Truck2unlocked, "true");
		game.Load("TruckSelection");
		game.Run("wait 0.02");
		Assert.False(Game.Obj("fbshare").activeSelf);
		Assert.Equal(lock3, Game.Obj("lock3").activeSelf);
		Assert.Equal(lock4, Game.Obj("lock4").activeSelf);
		Assert.Equal(lock5, Game.Obj("lock5").activeSelf);
	}

	/// <summary>
	/// Game resets selectedbike to truck1, so truck1 with TruckSelection still loaded means the
	/// pick was refused. After the nexts and 3 s for the truck to rise, a click at 400,240 picks
	/// it. truck2 is picked with 1 level unlocked, truck3 needs more than 3, and the fifth truck is
	/// still locked at 7.
	/// </summary>
	[Theory]
	[InlineData(0, 1, "truck1", "newSelectLevel")]
	[InlineData(1, 1, "truck2", "newSelectLevel")]
	[InlineData(2, 3, "truck1", "TruckSelection")]
	[InlineData(2, 4, "truck3", "newSelectLevel")]
	[InlineData(4, 7, "truck1", "TruckSelection")]
	public void TheRisenTruckIsPickedOnlyWhenUnlocked (int nexts, int unlocked, string selected, string scene) {
		Game game = new Game();
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, unlocked);
		game.Load("TruckSelection");
		game.Run("wait 0.1");
		for (int i = 0; i < nexts; i++) game.Run("click nxt", "wait 0.1");
		game.Run("wait 3", "click 400 240");
		Assert.Equal(selected, selectedBikeData.selectedbike);
		Assert.Equal(scene, Game.Scene);
	}

	/// <summary>
	/// Coming from a completed level, picking a truck loads the level held in nextlevel directly.
	/// </summary>
	[Fact]
	public void AfterALevelCompleteTheTruckLeadsToTheNextLevel () {
		Game game = new Game("TruckSelection");
		Levelcomplete.cameFromLevelCompeter = true;
		Levelcomplete.nextlevel = 4;
		game.Run("wait 0.1", "click truck1");
		Assert.Equal("LEVEL4", Game.Scene);
	}

	/// <summary>
	/// At 316,390 the second level loads only once 2 levels are unlocked, while 183,390 loads the
	/// first with just 1.
	/// </summary>
	[Theory]
	[InlineData("316 390", 1, "newSelectLevel")]
	[InlineData("316 390", 2, "LEVEL2")]
	[InlineData("183 390", 1, "LEVEL1")]
	public void LevelSelectLoadsOnlyTheOpenLevel (string point, int unlocked, string scene) {
		Game game = new Game();
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, unlocked);
		game.Load("newSelectLevel");
		game.Run("wait 0.1", "click " + point);
		Assert.Equal(scene, Game.Scene);
	}

	/// <summary>
	/// levelfail asks for the ad between 0.8 and 1 s. replay loads LEVEL plus currentlevel, here
	/// LEVEL3, and home goes to Menu.
	/// </summary>
	[Fact]
	public void LevelFailScreenAsksAnAdAfterItsBoardAndReplays () {
		Game game = new Game();
		JControlledCar.currentlevel = 3;
		game.Load("levelfail");
		Assert.DoesNotContain("LEVEL_FAIL", game.Run("wait 0.8"));
		Assert.Contains("[ads] ShowAd LEVEL_FAIL", game.Run("wait 0.2"));
		game.Run("wait 1", "click replay");
		Assert.Equal("LEVEL3", Game.Scene);
		game.Run("scene levelfail", "wait 2", "click home");
		Assert.Equal("Menu", Game.Scene);
	}

	/// <summary>
	/// After 3 s each settings button acts: home loads Menu, mgames asks for more games, and fb
	/// shares.
	/// </summary>
	[Theory]
	[InlineData("home", "[scene] Menu")]
	[InlineData("mgames", "[ads] ShowMoreGames")]
	[InlineData("fb", "[ads] Share")]
	public void SettingsButtons (string button, string shown) {
		Game game = new Game("settingsnew");
		Assert.Contains(shown, game.Run("wait 3", "click " + button));
	}

	/// <summary>
	/// Each click flips mute1 and sets the listener volume to 0 or back to 1.
	/// </summary>
	[Fact]
	public void TheMuteButtonTogglesTheSound () {
		Game game = new Game("settingsnew");
		game.Run("wait 3", "click mute");
		Assert.True(mute.mute1);
		Assert.Equal(0f, AudioListener.volume);
		game.Run("click mute");
		Assert.False(mute.mute1);
		Assert.Equal(1f, AudioListener.volume);
	}

	/// <summary>
	/// On the old settings screen reset keeps the scene, while home takes red's green value, 0, and
	/// loads Menu.
	/// </summary>
	[Fact]
	public void OldSettingsHomeTintsAndLoadsMenuWhileResetDoesNothing () {
		Game game = new Game("settings");
		game.Run("wait 3.5", "click reset");
		Assert.Equal("settings", Game.Scene);
		GUITexture home = Game.Get<GUITexture>("home");
		game.Run("click home");
		Assert.Equal(Color.red.g, home.color.g);
		Assert.Equal("Menu", Game.Scene);
	}
}

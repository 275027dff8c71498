/*
 * Plays whole player journeys through the game and checks what each one leaves behind. Every test
 * begins with Play.Start, which writes the given PlayerPrefs lines to a fresh file, restores the
 * game's statics and points standard error at Play.Log. The test then sends Session commands
 * through Play.Do, which fails on any reply starting with "error", or taps a GUI button through
 * Play.Tap. Assertions read the scene name, which objects GameObject.Find still finds, texts,
 * PlayerPrefs, game statics and the log. Level1 is the shared route to the first level, and
 * RuleTests reuses it.
 */
using System.Linq;
using OBMENOPluginForAndroid;
using UnityEngine;
using Xunit;

// One test a job of DESIGN.md, each driven as a player drives it from the example.
public class JobTests
{
	// Menu, Play, LEVEL 1: the way a player reaches the first level (tutorial done unless told).
	public static Session Level1(params string[] prefs)
	{
		// The default lines apply only when no prefs are passed, and any argument replaces both.
		// So Level1("Score=0") starts without tutorialIndex and the tutorial hints show. A caller
		// that wants the tutorial done must pass "tutorialIndex=1" itself.
		Session s = Play.Start(prefs.Length > 0 ? prefs : new[] { "tutorialIndex=1", "Tcount=6" });
		// Tap looks its button up among those drawn in the last frame, so the level menu must have
		// loaded and drawn before it; the waits move the game to that point, and the last one lets
		// LEVEL1 load.
		s.Do("wait 2", "click BTN_PLAY", "wait 0.5");
		s.Tap("LEVEL 1");
		s.Do("wait 1");
		return s;
	}

	[Fact]
	public void MainMenuShowsTheScoreAndItsButtonsAct()
	{
		Session s = Play.Start("Score=1234");
		s.Do("wait 2");
		// The Score pref shows up unchanged as the TOTAL_SCORE text.
		Assert.Equal("1234", Play.Text("TOTAL_SCORE"));
		s.Do("click RATE_US", "click BTN_MORE_GAMES", "click BTN_REMOVE_ADS");
		// Play.Start redirected standard error to Play.Log, so the store link, the more-games call
		// and the purchase attempt appear there. The purchase answer stays "unpaid", and NoAds is
		// not set.
		string log = Play.Log.ToString();
		Assert.Contains("https://play.google.com/store/apps/details", log);
		Assert.Contains("moreGames", log);
		Assert.Contains("purchaseProduct com.calvivia.hillclimbtransporter2.noads: unpaid", log);
		Assert.NotEqual("true", PlayerPrefs.GetString("NoAds"));
		s.Do("click BTN_PLAY", "wait 0.5");
		Assert.Equal("levelselectionpage", Play.Scene);
	}

	[Fact]
	public void SettingsFlipTheSteeringSideAndTheSound()
	{
		Session s = Play.Start();
		s.Do("wait 2", "click BTN_SETTINGS", "wait 0.5");
		Assert.Equal("settingsnew", Play.Scene);
		Assert.True(Play.Active("leftsteer"));
		s.Do("click steeringbtn");
		Assert.Equal("Left", PlayerPrefs.GetString(Steersetting.SteerSelection));
		Assert.True(Play.Active("rightsteer"));
		Assert.False(Play.Active("leftsteer"));
		s.Do("click mute");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("true", PlayerPrefs.GetString("muteon"));
		Assert.True(Play.Active("soundoff"));
		s.Do("click steeringnext", "wait 0.1");
		Assert.Equal("levelselectionpage", Play.Scene);
		s.Tap("LEVEL 1");
		s.Do("wait 0.5");
		// This is an exact float compare: with "Left" saved as the steering choice, the wheel in
		// LEVEL1 sits at x 0.05.
		Assert.Equal(0.05f, GameObject.Find("steeringwheel").transform.position.x);
	}

	[Fact]
	public void LevelOneStartsWithItsGoodsAndTimeAndTheOthersStayLocked()
	{
		// Only tutorialIndex is given, not LevelsUnlocked, so LEVEL 2 stays locked and tapping it
		// leaves the scene on the level menu.
		Session s = Play.Start("tutorialIndex=1");
		s.Do("load levelselectionpage");
		s.Tap("LEVEL 2");
		s.Do("wait 0.1");
		Assert.Equal("levelselectionpage", Play.Scene);
		s.Tap("LEVEL 1");
		s.Do("wait 1");
		Assert.Equal("LEVEL1", Play.Scene);
		Assert.False(Play.Active("levelfailpage"));
		Assert.Contains(Host.Gui, d => d.text == "Goods: 3 / 5");
		// One second after LEVEL 1 is tapped, the clock reads 02:59. AcceleratorDrives sees 02:57
		// three seconds in, and LevelRules fails the level after 181 seconds.
		Assert.Contains(Host.Gui, d => d.text == "02:59");
		Assert.NotNull(GameObject.Find("truck3(Clone)"));
	}

	[Fact]
	public void TruckPickerSellsTheTruckOnShowForCoinsAndPlaysIt()
	{
		Session s = Play.Start("Score=6000");
		s.Do("load TruckSelection", "wait 1");
		// This taps the button whose text is empty, which brings truck 2 on show at a price of
		// 5000; TruckPickerRules traces this across all the trucks.
		s.Tap("");
		s.Do("wait 1.5");
		Assert.Equal("5000", Play.Text("CAR_PRICE"));
		s.Do("click BTN_BUY", "wait 1");
		// 6000 - 5000 leaves 1000 coins, Car2 records the purchase, and its lock disappears.
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
		Assert.False(Play.Active("lock2"));
		Assert.Equal("TruckSelection", Play.Scene);
		// This is set after Play.Start restored the statics, so it sticks; "click play" then
		// reaches LEVEL1, where the truck spawns at Playerpos.
		Loading.levelName = "LEVEL1";
		s.Do("click play", "wait 3");
		Assert.Equal("LEVEL1", Play.Scene);
		Assert.Equal(GameObject.Find("Playerpos").transform.position, GameObject.Find("truck2(Clone)").transform.position);
	}

	[Fact]
	public void StoreButtonsAnimateInAndTheirPurchasesStayUnpaid()
	{
		Session s = Play.Start();
		s.Do("wait 2", "click BTN_STORE", "wait 2.5");
		Assert.Equal("Store", Play.Scene);
		// Checked to three decimal places: after 2.5 s the button tweens have reached their
		// targets, 0.8 for buybtn3 and 1 for homebtn.
		Assert.Equal(0.8f, GameObject.Find("buybtn3").transform.localScale.x, 3);
		Assert.Equal(1f, GameObject.Find("homebtn").transform.localScale.x, 3);
		s.Do("click buybtn1", "click moregamesbtn");
		// Because the purchase answer is "unpaid", buybtn1 stays and Car2 stays 0.
		Assert.Contains("unlockalltrucks: unpaid", Play.Log.ToString());
		Assert.Contains("gameConfigs.moreGames", Play.Log.ToString());
		Assert.True(Play.Active("buybtn1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
		s.Do("click Back_btn", "wait 0.1");
		Assert.Equal("Menu", Play.Scene);
	}

	[Fact]
	public void LoadingAnimatesItsDotsThenLoadsTheChosenLevel()
	{
		Session s = Play.Start();
		// This is set after Play.Start, which would otherwise restore it. Loading shows
		// "Loading..." at 1.6 s and has moved on to LEVEL2 by 2.1 s.
		Loading.levelName = "LEVEL2";
		s.Do("load Loading", "wait 1.6");
		Assert.Equal("Loading...", Play.Text("loadingTxt"));
		s.Do("wait 0.5");
		Assert.Equal("LEVEL2", Play.Scene);
	}

	[Fact]
	public void AcceleratorDrivesTheTruckAndTheGaugesFollow()
	{
		Session s = Level1();
		Transform truck = GameObject.Find("truck3(Clone)").transform;
		Vector3 start = truck.position;
		s.Do("down accelerator", "wait 2");
		// Holding the accelerator for two seconds must move the truck more than 5 units, push
		// CurrentSpeed past 20 and swing both needles; dial1 turns on its x axis instead.
		Assert.True(Vector3.Distance(start, truck.position) > 5);
		Assert.True(JControlledCar.mee.CurrentSpeed > 20);
		Assert.True(GameObject.Find("speedneedle").transform.localRotation.eulerAngles.y > 20);
		Assert.True(GameObject.Find("rpmneedle").transform.localRotation.eulerAngles.y > 20);
		Assert.NotEqual(0f, GameObject.Find("dial1").transform.localRotation.eulerAngles.x);
		Assert.Contains(Host.Gui, d => d.text == "02:57");
	}

	[Fact]
	public void ObstacleFailsTheLevelWithItsPageSoundsAndAd()
	{
		Session s = Level1();
		// Two hits by the same goods item lower goodscount only once, from 5 to 4.
		s.Do("collide goods1 road", "collide goods1 road");
		Assert.Equal(4, selectlevel.goodscount);
		s.Do("collide truck obstacle");
		Assert.True(Play.Active("levelfailpage"));
		Assert.False(Play.Active("controls"));
		AudioSource sound = GameObject.Find("Menusounds").audio;
		Assert.Equal("levelfailsnd", sound.clip.name);
		Assert.True(sound.isPlaying);
		// The fail page, the hidden controls and the levelfailsnd clip all appear at once, but the
		// ad action is logged only after one more second.
		Assert.DoesNotContain("runActions LEVELFAIL_page", Play.Log.ToString());
		s.Do("wait 1");
		Assert.Contains("runActions LEVELFAIL_page", Play.Log.ToString());
		s.Do("click replay", "wait 3");
		Assert.Equal("LEVEL1", Play.Scene);
		// Replay starts LEVEL1 again with the full 5 goods.
		Assert.Equal(5, selectlevel.goodscount);
		Assert.False(Play.Active("levelfailpage"));
	}

	[Fact]
	public void BackKeyPausesAndResumesTheLevel()
	{
		Session s = Level1();
		s.Do("key Escape");
		Assert.True(Play.Active("pausescreen"));
		Assert.False(Play.Active("pause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		// While paused, timeScale 0 holds Time.time still over a one-second wait. A second Escape
		// undoes the pause, the timeScale and the volume.
		float paused = Time.time;
		s.Do("wait 1");
		Assert.Equal(paused, Time.time);
		s.Do("key Escape");
		Assert.False(Play.Active("pausescreen"));
		Assert.True(Play.Active("pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void TutorialHintsFollowCameraSteeringPedalsAndGears()
	{
		// Passing only Score=0 drops the default tutorialIndex, so the tutorial starts at
		// TEX_HELP_01.
		Session s = Level1("Score=0");
		Assert.True(Play.Active("TEX_HELP_01"));
		s.Tap("camsymbol");
		s.Tap("camsymbol");
		Assert.True(Play.Active("TEX_HELP_02"));
		s.Do("down steeringwheel 40 40", "up steeringwheel");
		Assert.True(Play.Active("TEX_HELP_03"));
		s.Do("down accelerator", "up accelerator");
		Assert.True(Play.Active("TEX_HELP_04"));
		s.Do("down brake", "up brake");
		Assert.True(Play.Active("TEX_HELP_05"));
		// At TEX_HELP_05 only the swipe with -60 moves on, and the one with 60 is ignored.
		// Afterwards the 60 swipe closes TEX_HELP_06 and tutorialIndex 1 is saved.
		s.Do("swipe gearset 0 60");
		Assert.True(Play.Active("TEX_HELP_05"));
		s.Do("swipe gearset 0 -60");
		Assert.True(Play.Active("TEX_HELP_06"));
		s.Do("swipe gearset 0 60");
		Assert.False(Play.Active("TEX_HELP_06"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialIndex"));
	}

	[Fact]
	public void LevelCompleteAddsTheScoreAndNextGoesOnToTheTruckPicker()
	{
		Session s = Level1("tutorialIndex=1", "Score=100");
		s.Do("collide truck Destination", "wait 1");
		Assert.Equal("levelcomplete", Play.Scene);
		// The 100 already held plus 500, 500 and 100 for each of the 5 goods gives 1600, which is
		// shown with a leading space.
		Assert.Equal(100 + 500 + 500 + 5 * 100, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(" 1600", Play.Text("scoreDisp"));
		s.Do("click nextbtn", "wait 0.1");
		Assert.Equal("TruckSelection", Play.Scene);
		// Next leaves for the truck picker with LEVEL2 queued and goodscount set to maxgoods[1],
		// the entry for the second level.
		Assert.Equal("LEVEL2", Loading.levelName);
		Assert.Equal(selectlevel.maxgoods[1], selectlevel.goodscount);
	}

	[Fact]
	public void PurchasesThatGoThroughUnlockWhatTheyBought()
	{
		Session s = Play.Start();
		s.Do("wait 2", "click BTN_STORE", "wait 0.1");
		string[] skus = OBMENOInApps.Instance.allSkus;
		// purchaseSucceeded is called directly with two of the store's SKUs, the second one first.
		// Together they unlock Car5 and Truck7, set NoAds, and hide both buy buttons, also on the
		// truck picker.
		GoogleIABManager.purchaseSucceeded(skus[1]);
		GoogleIABManager.purchaseSucceeded(skus[0]);
		s.Do("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Car5"));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck7UnLocked));
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.False(Play.Active("buybtn1"));
		Assert.False(Play.Active("buybtn"));
		s.Do("load TruckSelection", "wait 0.1");
		Assert.False(Play.Active("lock5"));
		Assert.False(Play.Active("BTN_UNLOCK_TRUCKS"));
	}

	[Fact]
	public void SmallAnimationsMove()
	{
		Session s = Play.Start();
		s.Do("wait 1.25");
		// At 1.25 s the menu fade is part way through, with its alpha between 0.1 and 0.9.
		float alpha = GameObject.Find("fade").renderer.material.color.a;
		Assert.InRange(alpha, 0.1f, 0.9f);
		s.Do("load TruckSelection", "wait 0.3");
		// The truck picker starts on titlesound and has switched to btnsnds half a second in.
		// Bikes and loadRotater are only checked for having turned between two reads 0.1 s apart.
		Assert.Equal("titlesound", GameObject.Find("Menusounds").audio.clip.name);
		float turn = GameObject.Find("Bikes").transform.eulerAngles.y;
		s.Do("wait 0.1");
		Assert.NotEqual(turn, GameObject.Find("Bikes").transform.eulerAngles.y);
		s.Do("wait 0.4");
		Assert.Equal("btnsnds", GameObject.Find("Menusounds").audio.clip.name);
		s.Do("load Loading");
		float spin = GameObject.Find("loadRotater").transform.eulerAngles.z;
		s.Do("wait 0.1");
		Assert.NotEqual(spin, GameObject.Find("loadRotater").transform.eulerAngles.z);
	}
}

/*
 * Pins down the rules behind the journeys in JobTests, grouped by screen. It covers the truck
 * picker's prices, arrows, coin check and store visits, and the store's hiding of bought items. It
 * also covers how levels fail, unlock, complete and pause, and the truck's gears, drive, gauges
 * and controls. Each test starts from Play.Start or JobTests.Level1 and drives the game with the
 * same Session commands. Because they all share one game state, they run one at a time, as the
 * assembly attribute in Play.cs sets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths the jobs rest on.
public class TruckPickerRules
{
	[Fact]
	public void PricesFollowTheTruckOnShowAndABoughtTruckHasNone()
	{
		// Car3=1 marks truck 3 as bought, so its price text is empty. Four taps on the empty-text
		// button show trucks 2 to 5 as 5000, nothing, 25000 and 50000.
		Session s = Play.Start("Car3=1");
		s.Do("load TruckSelection", "wait 0.1");
		string prices = "";
		for (int i = 0; i < 4; i++)
		{
			s.Tap("");
			s.Do("wait 0.1");
			prices += Play.Text("CAR_PRICE") + ",";
		}
		Assert.Equal("5000,,25000,50000,", prices);
		// On the last truck no empty-text button is drawn. The button labelled with a tab steps
		// back to truck 4, priced 25000.
		Assert.DoesNotContain(Host.Gui, d => d.text == "");
		s.Tap("\t");
		s.Do("wait 0.1");
		Assert.Equal("25000", Play.Text("CAR_PRICE"));
	}

	[Fact]
	public void TheArrowsStepOneTruckAtATimeWithinTheFive()
	{
		Session s = Play.Start();
		s.Do("load TruckSelection", "wait 0.1");
		for (int i = 0; i < 5; i++)
			s.Do("click nxt", "wait 0.6");
		// Five clicks of nxt stop at clickCount 4, 30 units a step, so Bikes sits at 4 × -30 =
		// -120. One prev gives -90, and four more from 3 stop at 0 rather than -1.
		Assert.Equal(4, SelectCar.clickCount);
		Assert.Equal(-120f, GameObject.Find("Bikes").transform.position.x, 1);
		s.Do("click prev", "wait 0.2");
		Assert.Equal(-90f, GameObject.Find("Bikes").transform.position.x, 1);
		for (int i = 0; i < 4; i++)
			s.Do("click prev", "wait 0.2");
		Assert.Equal(0, SelectCar.clickCount);
		Assert.Equal(0f, GameObject.Find("Bikes").transform.position.x, 1);
	}

	[Fact]
	public void TooFewCoinsSendTheBuyerToTheStoreAndBackReturns()
	{
		// 4999 is one coin short of truck 2's 5000, so BTN_BUY opens the store and spends nothing.
		// Back returns to the picker with truckVisitCount at 1.
		Session s = Play.Start("Score=4999");
		s.Do("load TruckSelection", "wait 0.1");
		s.Tap("");
		s.Do("wait 1.5", "click BTN_BUY", "wait 0.5");
		Assert.Equal("Store", Play.Scene);
		Assert.Equal(4999, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
		s.Do("click Back_btn", "wait 0.1");
		Assert.Equal("TruckSelection", Play.Scene);
		Assert.Equal(1, GameManager.Instance.truckVisitCount);
	}

	[Fact]
	public void ALockedTruckDoesNotStartAndTheBackKeyLeaves()
	{
		// Having enough coins does not start a truck that is not bought: play leaves the scene and
		// selectedbike unchanged, and Escape goes back to the level menu.
		Session s = Play.Start("Score=100000");
		s.Do("load TruckSelection", "wait 0.1");
		s.Tap("");
		s.Do("click play", "wait 0.1");
		Assert.Equal("TruckSelection", Play.Scene);
		Assert.Null(selectedBikeData.selectedbike);
		s.Do("key Escape", "wait 0.1");
		Assert.Equal("levelselectionpage", Play.Scene);
	}

	[Fact]
	public void UnlockAllDialogComesAfterThreeStoreVisitsAndStaysUnpaid()
	{
		// The third return from the store brings up the "Unlock All Trucks" dialog, seen in the
		// log, and resets truckVisitCount to 0. Answering yes only logs an unpaid purchase, so the
		// unlock button and lock2 remain.
		Session s = Play.Start();
		s.Do("load TruckSelection", "wait 0.1");
		for (int i = 0; i < 3; i++)
			s.Do("click BTN_STORE", "wait 0.1", "click Back_btn", "wait 0.1");
		Assert.Contains("Unlock All Trucks", Play.Log.ToString());
		Assert.Equal(0, GameManager.Instance.truckVisitCount);
		s.Do("answer yes");
		Assert.Contains("unlockalltrucks: unpaid", Play.Log.ToString());
		Assert.True(Play.Active("BTN_UNLOCK_TRUCKS"));
		Assert.True(Play.Active("lock2"));
	}
}

public class StoreRules
{
	[Fact]
	public void BoughtItemsAreHidden()
	{
		// Prefs that mark every item as bought hide buybtn, buybtn1 and buybtn2, while buybtn3
		// still shows.
		Session s = Play.Start("NoAds=true", "LevelsUnlocked=17", "Truck2UnLocked=true", "Truck3UnLocked=true",
			"Truck4UnLocked=true", "Truck5UnLocked=true", "Truck6UnLocked=true", "Truck7UnLocked=true");
		s.Do("load Store", "wait 0.1");
		Assert.False(Play.Active("buybtn"));
		Assert.False(Play.Active("buybtn1"));
		Assert.False(Play.Active("buybtn2"));
		Assert.True(Play.Active("buybtn3"));
	}
}

public class LevelRules
{
	/// <summary>
	/// Each case is a list of commands split at ';'. In turn, the truck hits or enters
	/// road_DeadPoint, all 5 goods fall, or 181 s pass, one more than the three minutes on the
	/// clock.
	/// </summary>
	[Theory]
	[InlineData("collide truck road_DeadPoint")]
	[InlineData("trigger truck road_DeadPoint")]
	[InlineData("collide goods1 road;collide goods2 road;collide goods3 road;collide goods4 road;collide goods5 road")]
	[InlineData("wait 181")]
	public void DeadPointNoGoodsOrTimeOutFailTheLevel(string commands)
	{
		Session s = JobTests.Level1();
		s.Do(commands.Split(';'));
		Assert.True(Play.Active("levelfailpage"));
		Assert.Equal(PageState.LEVEL_FAILED, GameManager.Instance.currentState);
		// Once the level has failed, Escape no longer opens the pause screen. homebtn returns to
		// the menu scene with timeScale back at 1.
		s.Do("key Escape");
		Assert.False(Play.Active("pausescreen"));
		s.Do("click homebtn", "wait 0.1");
		Assert.Equal("menu", Play.Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ACompletedLevelUnlocksTheNextOnTheLevelMenuOnly()
	{
		// Completing LEVEL1 saves LevelsUnlocked 2. A second Play.Start with only that line shows
		// LEVEL 3 still locked, while LEVEL 2 opens at full time.
		Session s = JobTests.Level1();
		s.Do("collide truck Destination", "wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		s = Play.Start("LevelsUnlocked=2");
		s.Do("load levelselectionpage");
		s.Tap("LEVEL 3");
		s.Do("wait 0.1");
		Assert.Equal("levelselectionpage", Play.Scene);
		s.Tap("LEVEL 2");
		s.Do("wait 1");
		Assert.Equal("LEVEL2", Play.Scene);
		Assert.False(Play.Active("levelfailpage"));
		Assert.Contains(Host.Gui, d => d.text == "02:59");
	}

	[Fact]
	public void TooFewGoodsAtTheDestinationLoadLevelFailWhoseReplayRestartsTheLevel()
	{
		Session s = JobTests.Level1();
		// Losing 3 of the 5 goods before arriving loads the levelfail scene rather than showing
		// levelfailpage. Its replay reloads LEVEL1 with all 5 goods.
		s.Do("collide goods1 road", "collide goods2 road", "collide goods3 road", "collide truck Destination", "wait 0.1");
		Assert.Equal("levelfail", Play.Scene);
		s.Do("click replaybtn", "wait 2.5");
		Assert.Equal("LEVEL1", Play.Scene);
		Assert.Equal(5, selectlevel.goodscount);
	}

	[Fact]
	public void TheLastLevelEndsOnGameWin()
	{
		Session s = Play.Start("tutorialIndex=1");
		// This is set after Play.Start, which restores statics, so LEVEL10 is reached holding its
		// maxgoods entry (index 9); completing it loads Gamewin.
		selectlevel.goodscount = selectlevel.maxgoods[9];
		s.Do("load LEVEL10", "wait 0.5", "collide truck Destination", "wait 0.1");
		Assert.Equal("Gamewin", Play.Scene);
	}

	[Fact]
	public void StonesGateAndMineDoWhatTheyTrigger()
	{
		Session s = JobTests.Level1();
		// The stone triggers set stonefalling1, hide stonetrigger1, show fallingstone and destroy
		// stonehitter. The gate in LEVEL1 stays at 0 degrees, while in LEVEL2 it turns to 330,
		// that is -30.
		s.Do("trigger sidecoliders stonetrigger1", "trigger sidecoliders stonehitter", "trigger sidecoliders gate", "wait 3");
		Assert.True(StoneTrigger.stonefalling1);
		Assert.False(Play.Active("stonetrigger1"));
		Assert.True(Play.Active("fallingstone"));
		Assert.Null(GameObject.Find("stonehitter"));
		Assert.Equal(0f, GameObject.Find("gaterod").transform.eulerAngles.z);
		selectlevel.goodscount = 5;
		s.Do("load LEVEL2", "wait 0.1", "trigger sidecoliders gate", "wait 3");
		Assert.Equal(330f, GameObject.Find("gaterod").transform.eulerAngles.z, 1);
		// The mine sets truckblast, shows blastsound, hides standby, detaches goods1 from its
		// parent and halves timeScale.
		s.Do("collide truck mine");
		Assert.True(Drag2.truckblast);
		Assert.True(Play.Active("blastsound"));
		Assert.False(Play.Active("standby"));
		Assert.Null(GameObject.Find("goods1").transform.parent);
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void PauseButtonAndBackKeyShareOneCount()
	{
		Session s = JobTests.Level1();
		// The pause button and Escape toggle one shared state: the button pauses, Escape resumes,
		// and the next Escape pauses again.
		s.Do("click pause");
		Assert.True(Play.Active("pausescreen"));
		Assert.Equal(0f, Time.timeScale);
		s.Do("key Escape");
		Assert.False(Play.Active("pausescreen"));
		Assert.Equal(1f, Time.timeScale);
		s.Do("key Escape");
		Assert.True(Play.Active("pausescreen"));
	}

	[Fact]
	public void TutorialHintsMoveOnlyInTheirOrder()
	{
		Session s = JobTests.Level1("Score=0");
		// Pedal and steering input before the camera step leave TEX_HELP_01 showing and Tcount
		// unsaved. The gear swipe cannot skip ahead to TEX_HELP_06.
		s.Do("down accelerator", "up accelerator", "down steeringwheel 40 40", "up steeringwheel");
		Assert.True(Play.Active("TEX_HELP_01"));
		Assert.False(PlayerPrefs.HasKey("Tcount"));
		s.Do("swipe gearset 0 -60");
		Assert.True(Play.Active("TEX_HELP_01"));
		Assert.False(Play.Active("TEX_HELP_06"));
	}

	[Fact]
	public void LevelCompleteReplaysOrGoesHome()
	{
		Session s = JobTests.Level1();
		// A completed level can be replayed and completed again. homebtn then loads the menu and
		// sets MAIN_MENU.
		s.Do("collide truck Destination", "wait 0.1", "click replaybtn", "wait 2.5");
		Assert.Equal("LEVEL1", Play.Scene);
		s.Do("collide truck Destination", "wait 0.1", "click homebtn", "wait 0.1");
		Assert.Equal("menu", Play.Scene);
		Assert.Equal(PageState.MAIN_MENU, GameManager.Instance.currentState);
	}
}

// The car model under the player's truck.
public class TruckRules
{
	[Fact]
	public void ManualGearsStayWithinTheGearsAndTheGaugesShowModeAndGear()
	{
		// G switches to manual gears. Seven PageUps stop at the last index of gearRatios, and
		// seven PageDowns stop at 0.
		Session s = JobTests.Level1();
		JControlledCar car = JControlledCar.mee;
		s.Do("key G");
		Assert.False(car.automatic);
		for (int i = 0; i < 7; i++)
			s.Do("key PageUp");
		Assert.Equal(car.gearRatios.Length - 1, car.CurrentGear);
		s.Do("key PageDown", "key PageDown", "key PageDown", "wait 1");
		// Three gears below the top, after one second, gearmode reads 35 and the gear needle reads
		// 360 - 36 × 2 = 288, both checked to whole degrees.
		Assert.Equal(35f, GameObject.Find("gearmode").transform.localRotation.eulerAngles.x, 0);
		Assert.Equal(360f - 36 * 2, GameObject.Find("gearneedle").transform.localRotation.eulerAngles.x, 0);
		for (int i = 0; i < 7; i++)
			s.Do("key PageDown");
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void TorqueGoesOnlyToTheWheelsTheDriveModeNames()
	{
		Session s = JobTests.Level1();
		// The held accelerator powers RL but not FL at first. T switches wheelDrive to Front,
		// which gives torque to FR but not RR and sets the drivemode dial to 0; a second T gives
		// RR torque again.
		s.Do("down accelerator", "wait 0.1");
		Assert.Equal(0f, GameObject.Find("FL").GetComponent<WheelCollider>().motorTorque);
		Assert.NotEqual(0f, GameObject.Find("RL").GetComponent<WheelCollider>().motorTorque);
		s.Do("key T", "wait 1");
		Assert.Equal(JWheelType.Front, JControlledCar.mee.wheelDrive);
		Assert.NotEqual(0f, GameObject.Find("FR").GetComponent<WheelCollider>().motorTorque);
		Assert.Equal(0f, GameObject.Find("RR").GetComponent<WheelCollider>().motorTorque);
		Assert.Equal(0f, GameObject.Find("drivemode").transform.localRotation.eulerAngles.x, 0);
		s.Do("key T");
		Assert.NotEqual(0f, GameObject.Find("RR").GetComponent<WheelCollider>().motorTorque);
	}

	[Fact]
	public void SpeedAndRpmFollowTheBodyAndTheWheels()
	{
		Session s = JobTests.Level1();
		JControlledCar car = JControlledCar.mee;
		s.Do("down accelerator", "wait 1");
		WheelCollider rl = GameObject.Find("RL").GetComponent<WheelCollider>();
		// CurrentSpeed is the body's speed in m/s times 3.6. In gear 0, MotorRPM is within 2 % of
		// |RL rpm × gearRatios[0]|.
		Assert.Equal(car.rigidbody.velocity.magnitude * 3.6f, car.CurrentSpeed, 3);
		Assert.Equal(0, car.CurrentGear);
		float rpm = Mathf.Abs(rl.rpm * car.gearRatios[0]);
		Assert.Equal(rpm, car.MotorRPM, rpm * 0.02f);
		Assert.True(car.TotalDistance > 1);
	}

	[Fact]
	public void SteeringTurnsAndTheReverseSwipeBacksTheTruck()
	{
		Session s = JobTests.Level1();
		Transform truck = JControlledCar.mee.transform;
		// Steering while accelerating turns the yaw away from 0. After coasting, the forward
		// direction is stored; the swipe with -100 sets swipegear, and after accelerating again
		// the horizontal velocity along that stored direction must exceed 1.
		s.Do("down accelerator", "down steeringwheel 50 50", "wait 1");
		Assert.NotEqual(0f, truck.eulerAngles.y);
		s.Do("up steeringwheel", "up accelerator", "wait 3");
		Vector3 forward = truck.forward;
		s.Do("swipe gearset 0 -100", "down accelerator", "wait 3");
		Assert.True(changetexture.swipegear);
		Vector3 v = JControlledCar.mee.rigidbody.velocity;
		Assert.True(v.x * forward.x + v.z * forward.z > 1);
	}

	[Fact]
	public void FlipBackLiftsAndLevelsTheTruckAndTheCameraButtonCyclesViews()
	{
		Session s = JobTests.Level1();
		Transform truck = JControlledCar.mee.transform;
		float y = truck.position.y;
		// R lifts the truck by 1 unit, checked to three decimals. From the start view, two taps on
		// camsymbol set camview to 3 and then to 1.
		s.Do("key R");
		Assert.Equal(y + 1, truck.position.y, 3);
		s.Tap("camsymbol");
		Assert.Equal(3, JControlledCar.camview);
		s.Tap("camsymbol");
		Assert.Equal(1, JControlledCar.camview);
	}
}

/*
 * xUnit tests that build each registered scene and play fixed frames of 1/60 s, feeding axes,
 * button presses and held keys. They check HUD texts, bar widths, counts of tagged objects, active
 * canvases, time scale and the kept best times. MenuTests covers the main menu; ShipTests covers
 * controls, weapons, shield, damage, pause and retry; EnemyTests covers meteors and the cannon;
 * LevelTests covers winning and losing. Many timing checks look at a state one frame before and
 * one frame after a limit, so the frame counts are exact.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : Play
{
	[Fact]
	public void ButtonsOpenTheirPanelsGoBackAndExit()
	{
		Load("MainMenue");
		var menu = One<buttonmanager>();
		Assert.Equal("MainMenu", Canvases());
		menu.StartGameBtn();
		Assert.Equal("StartGame1", Canvases());
		menu.LevelSelectBtn();
		Assert.Equal("LevelSelect", Canvases());
		// GoBackBtn2 with StartGame goes back one step to StartGame1, while GoBackBtn1 returns to
		// the main menu.
		menu.GoBackBtn2("StartGame");
		Assert.Equal("StartGame1", Canvases());
		menu.GoBackBtn1();
		Assert.Equal("MainMenu", Canvases());
		menu.OptionsBtn();
		Assert.Equal("Options", Canvases());
		menu.GoBackBtn1();
		menu.CreditsBtn();
		Assert.Equal("Credits", Canvases());
		menu.GoBackBtn1();
		Assert.Equal("MainMenu", Canvases());
		menu.ExitGameBtn();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelButtonsLoadTheirScenes()
	{
		foreach (string scene in new[] { "Level1", "Level2", "Level3", "Level4", "FreeMode" })
		{
			Load("MainMenue");
			// Each button name is the scene name plus Btn, such as Level3Btn, and takes the scene
			// name. Two frames are needed because the load waits for the end of the first frame
			// and the new scene's scripts only start in the second.
			typeof(buttonmanager).GetMethod(scene + "Btn").Invoke(One<buttonmanager>(), new object[] { scene });
			Frames(2);
			Assert.Equal(scene, Engine.scene);
			Assert.Equal("Ammo: 20", Text("Ammo"));
		}
	}

	[Fact]
	public void TopScoresShowTheKeptTimesUntilDeleted()
	{
		PlayerPrefs.SetFloat("Level1Time", 30.5f);
		PlayerPrefs.SetFloat("Level4Time", 75.25f);
		Load("MainMenue");
		var menu = One<buttonmanager>();
		menu.Top_ScoresBtn();
		Assert.Equal("TopScores", Canvases());
		// The third field is hundredths in three digits: 30.5 s reads 00:30:050, and 75.25 s is 1
		// min 15 s with .25 shown as 025.
		Assert.Equal("00:30:050", Text("Lvl1"));
		// Lvl2 has no kept time, and GetFloat gives 0 for a key it lacks.
		Assert.Equal("00:00:000", Text("Lvl2"));
		Assert.Equal("01:15:025", Text("Lvl4"));
		menu.DeleteStuff();
		menu.GoBackBtn1();
		Assert.Equal("MainMenu", Canvases());
		menu.Top_ScoresBtn();
		Assert.Equal("00:00:000", Text("Lvl1"));
	}
}

public class ShipTests : Play
{
	[Fact]
	public void ShipTurnsThrustsWithItsFlameAndChangesSpeed()
	{
		Load("Level1");
		Axis("Horizontal", 1, 30);
		// The engine moves a playing AudioSource on by 1/60 s each frame, and blank lasts one
		// second, so the sound is still playing here.
		Assert.Equal(31 / 60f, Ship.GetComponent<AudioSource>().time, 3);
		Axis("Vertical", 1, 30);
		Axis("rotate", 1, 30);
		Vector3 angles = Ship.rotation.eulerAngles;
		// A tilt of -30° reads as 330 because eulerAngles wraps into the range 0 to 360.
		Assert.Equal(330, angles.x, 1);
		Assert.Equal(30, angles.y, 1);
		Assert.Equal(30, angles.z, 1);

		Engine.held.Add("LeftShift");
		Frames(60);
		// Boosting moves the ship along its own -z, so after a second its position along forward
		// is below -10.
		Assert.True(Vector3.Dot(Ship.position, Ship.forward) < -10);
		Assert.True(One<ParticleSystem>().enableEmission);
		// Boost lights the flame and sets the lamp to 0.7; two seconds after release both are off.
		Assert.Equal(0.7f, One<Light>().intensity);
		Engine.held.Remove("LeftShift");
		Frames(120);
		Assert.False(One<ParticleSystem>().enableEmission);
		Assert.Equal(0f, One<Light>().intensity);
		Transform cam = One<camove>().transform;
		// Once the ship coasts, the camera is within 0.5 of the point 5 up and 20 along +z, behind
		// the ship.
		Assert.True(Vector3.Distance(cam.position, Ship.position + Ship.up * 5 + Ship.forward * 20) < 0.5f);

		Axis("Mouse ScrollWheel", 1, 10);
		// From 75 the bar reaches 105 after ten frames of scrolling up. It then holds at 150, and
		// at 0 when scrolled down, however long the wheel turns, so the width is clamped at both
		// ends.
		Assert.Equal(105, Width("speedbar"));
		Axis("Mouse ScrollWheel", 1, 40);
		Assert.Equal(150, Width("speedbar"));
		Axis("Mouse ScrollWheel", -1, 60);
		Assert.Equal(0, Width("speedbar"));
	}

	[Fact]
	public void Fire1ShootsTwoShellsButNotWhilePausedOrOutOfAmmo()
	{
		Load("Level2");
		var gun = One<fire>();
		Press("Fire1");
		Assert.Equal(2, Count("bullet"));
		Assert.Equal("Ammo: 19", Text("Ammo"));
		// Shells live 201 frames: both are there after 200 frames and gone after 201.
		Frames(200);
		Assert.Equal(2, Count("bullet"));
		Frames(1);
		Assert.Equal(0, Count("bullet"));

		Press("Escape");
		// Fire1 while paused fires nothing and uses no ammo.
		Press("Fire1");
		Press("Escape");
		Assert.Equal(0, Count("bullet"));
		Assert.Equal(19, gun.Ammo);
		for (int i = 0; i < 20; i++)
		{
			Press("Fire1");
			Frames(1);
		}
		Assert.Equal(0, gun.Ammo);
		// 19 shots at 2 shells each give 38; the twentieth press finds no ammo.
		Assert.Equal(38, Count("bullet"));
	}

	[Fact]
	public void Mouse1DropsAtMostFiveBombsThatTheBombAxisSetsOff()
	{
		Engine.Load("Level2");
		// NumBombs is raised to 7 before the first frame starts any script.
		One<fire>().NumBombs = 7;
		Frames(1);
		// The sixth drop is refused while five bombs are on the field, which leaves 7 - 5 = 2.
		for (int i = 0; i < 6; i++) Press("Mouse1");
		Assert.Equal(5, Count("BombShell"));
		Assert.Equal("Bombs: 2", Text("BombAm"));
		// The Bomb axis at -1 sets every bomb off: each BombShell gives way to a BOMB that lasts
		// 240 frames.
		Axis("Bomb", -1, 1);
		Assert.Equal(0, Count("BombShell"));
		Assert.Equal(5, Count("BOMB"));
		Frames(239);
		Assert.Equal(5, Count("BOMB"));
		Frames(1);
		Assert.Equal(0, Count("BOMB"));
	}

	[Fact]
	public void ShieldTakesNoDamageUntilItEndsAndReturnsWhenCooledDown()
	{
		Load("Level2");
		var mov = One<movment>();
		Press("R");
		Assert.Equal("SHIELDS UP", Text("ShieldsUp"));
		Press("Mouse1");
		// The bomb goes off under the shield, so the ship keeps all three lives and a full bar.
		Axis("Bomb", -1, 1);
		Frames(2);
		Assert.Equal(3, mov.lives);
		Assert.Equal(150, Width("healthbar"));
		// The shield lasts 480 frames: it is still up 472 frames on and down 10 frames later.
		Frames(470);
		Assert.Equal("SHIELDS UP", Text("ShieldsUp"));
		Frames(10);
		Assert.Equal("SHIELDS DOWN", Text("ShieldsUp"));
		Press("R");
		Assert.Equal("SHIELDS DOWN", Text("ShieldsUp"));
		// R does nothing while the cooldown bar refills; it raises the shield again only once the
		// bar is back to 150.
		Assert.True(Width("CoolDownBar") < 150);
		FramesUntil(() => Width("CoolDownBar") == 150);
		Press("R");
		Assert.Equal("SHIELDS UP", Text("ShieldsUp"));
	}

	[Fact]
	public void HitsCutTheHealthBarAndTheThirdOrABlastCostsALife()
	{
		Load("Level2");
		var mov = One<movment>();
		var cam = One<camove>();
		Engine.held.Add("LeftShift");
		// Boost until the cannon's range takes the ship, then wait for its bullets.
		FramesUntil(() => One<shiptracking>().start_tracking);
		Engine.held.Remove("LeftShift");
		FramesUntil(() => Width("healthbar") < 150);
		// With maxhealth 3, each hit takes a third of the 150-wide bar: 150 - 50 = 100.
		Assert.Equal(100, Width("healthbar"));
		FramesUntil(() => mov.lives < 3);
		Assert.Equal(2, mov.lives);
		// The third hit costs a life, puts the ship back at the origin and refills the bar.
		Assert.True(Ship.position.magnitude < 1e-4f);
		Assert.Equal(150, Width("healthbar"));
		Frames(99);
		// lokC stays 1 for about 100 frames after a life is lost, then returns to 0.
		Assert.Equal(1, cam.lokC);
		Frames(2);
		Assert.Equal(0, cam.lokC);

		Press("Mouse1");
		Axis("Bomb", -1, 1);
		Frames(1);
		// A bomb's blast with the shield down costs a whole life at once.
		Assert.Equal(1, mov.lives);
		Frames(101);
		Assert.Equal("HUD", Canvases());
		Press("Mouse1");
		Axis("Bomb", -1, 1);
		Frames(101);
		Assert.Equal("HUD", Canvases());
		Frames(1);
		// With the last life gone, GameOver shows and the cursor is unlocked and visible.
		Assert.Equal("HUD,GameOver", Canvases());
		Assert.True(Cursor.visible);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
	}

	[Fact]
	public void EscapePausesAndResumesAndControlsHoldThePause()
	{
		Load("Level1");
		var pause = One<pausemenu>();
		Press("Escape");
		Assert.Equal("HUD,pm", Canvases());
		Assert.Equal(0, Time.timeScale);
		Press("Escape");
		Assert.Equal("HUD", Canvases());
		Assert.Equal(1, Time.timeScale);
		Press("Escape");
		pause.ControlsBTN();
		Press("Escape");
		// Escape while Controls is open keeps the game paused.
		Assert.Equal("HUD,Controls", Canvases());
		Assert.Equal(0, Time.timeScale);
		pause.GoBackBtnC();
		Assert.Equal("HUD,pm", Canvases());
		pause.ResumeBtn();
		Assert.Equal("HUD", Canvases());
		Assert.Equal(1, Time.timeScale);
		pause.GoBackBtn2("MainMenue");
		Frames(1);
		Assert.Equal("MainMenue", Engine.scene);
	}

	[Fact]
	public void RetryButtonsReloadTheirLevelFresh()
	{
		foreach (string level in new[] { "Level1", "Level2", "Level3", "Level4", "FreeMode" })
		{
			Load(level);
			Press("Fire1");
			// The method name is RetryBtn plus the level's last character, so Level3 gives
			// RetryBtn3; FreeMode has its own name.
			string button = level == "FreeMode" ? "RetryBtnFreeMode" : "RetryBtn" + level[^1];
			typeof(movment).GetMethod(button).Invoke(One<movment>(), new object[] { level });
			Frames(2);
			Assert.Equal(level, Engine.scene);
			Assert.Equal(0, Count("bullet"));
			Assert.Equal("Ammo: 20", Text("Ammo"));
		}
	}
}

public class EnemyTests : Play
{
	[Fact]
	public void MeteorsSpawnScaledAndBreakUnderShellsAndBlasts()
	{
		Load("Level1");
		GameObject[] meteors = GameObject.FindGameObjectsWithTag("Meteor");
		Assert.Equal(2, meteors.Length);
		foreach (GameObject meteor in meteors)
		{
			Vector3 scale = meteor.transform.localScale;
			// Each spawned meteor is scaled between 3 and 14 on every axis.
			Assert.All(new[] { scale.x, scale.y, scale.z }, s => Assert.InRange(s, 3, 14));
		}
		Press("Fire1");
		FramesUntil(() => Count("Meteor") == 1);
		Assert.True(Pieces() >= 42);
		// Fracture pieces last 420 frames: 42 or more remain after 419 frames and none after 420.
		Frames(419);
		Assert.True(Pieces() >= 42);
		Frames(1);
		Assert.Equal(0, Pieces());

		Engine.held.Add("LeftShift");
		FramesUntil(() => Ship.position.z < -35);
		Engine.held.Remove("LeftShift");
		Frames(60);
		Press("Mouse1");
		Axis("Bomb", -1, 1);
		Assert.Equal(0, Count("Meteor"));
		// Exactly 42 pieces, because those of the first meteor have already gone.
		Assert.Equal(42, Pieces());
		Frames(419);
		Assert.Equal(42, Pieces());
		Frames(1);
		Assert.Equal(0, Pieces());
	}

	/// <summary>
	/// Counts the Rigidbodies on objects named Piece, the 42 children of each fractured meteor in
	/// the scene.
	/// </summary>
	static int Pieces()
	{
		return Object.FindObjectsOfType<Rigidbody>().Count(r => r.gameObject.name == "Piece");
	}

	[Fact]
	public void CannonTracksTheShipInRangeFiresAndBreaksUnderABlast()
	{
		Load("Level2");
		var range = One<shiptracking>();
		Transform barrel = One<cannonmov>().transform, cannonBase = One<basemovment>().transform;
		// At rest the ship is about 120.4 from the cannon, beyond the 101 at which the range
		// sphere reaches it.
		Frames(200);
		Assert.False(range.start_tracking);
		Assert.Equal(0, Count("nottracking"));
		Engine.held.Add("LeftShift");
		FramesUntil(() => range.start_tracking);
		Engine.held.Remove("LeftShift");
		// The first bullet comes 121 frames after tracking starts, with WaitTime at 120.
		Frames(120);
		Assert.Equal(0, Count("nottracking"));
		Frames(1);
		Assert.Equal(1, Count("nottracking"));
		Vector3 toShip = (Ship.position - barrel.position).normalized;
		// A dot product above 0.99 means the barrel points within about 8° of the ship.
		Assert.True(Vector3.Dot(barrel.forward, toShip) > 0.99f);
		// The base only turns about y, so it is compared with the level part of the direction to
		// the ship.
		Assert.True(Vector3.Dot(cannonBase.forward, new Vector3(toShip.x, 0, toShip.z).normalized) > 0.99f);

		BombCannon();
		Assert.Equal(0, Count("Barrel"));
		Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "cannonbitF(Clone)");
	}
}

public class LevelTests : Play
{
	[Fact]
	public void Level1IsWonByBreakingEveryMeteorAndKeepsTheBestTime()
	{
		Load("Level1");
		Assert.Equal("Destroy All Meteors", Text("Objective1"));
		// 1780 frames are 29.67 s, so the timer reads 00:29.
		Frames(1780);
		Assert.StartsWith("00:29:", Text("timer"));
		Frames(30);
		ShootBothMeteors();
		Assert.Equal("HUD,YouWin", Canvases());
		// The win comes at least 1810 frames, or 30.17 s, into the run, and is shown as 00:31.
		Assert.StartsWith("00:31:", Text("LvlC"));
		float best = PlayerPrefs.GetFloat("Level1Time");
		Assert.Equal(One<Level1Script>().guiTime, best);

		One<movment>().RetryBtn1("Level1");
		// The retry is slower, so the kept best time stays as it was.
		Frames(1900);
		ShootBothMeteors();
		Assert.Equal("HUD,YouWin", Canvases());
		Assert.Equal(best, PlayerPrefs.GetFloat("Level1Time"));
	}

	[Fact]
	public void Level2IsWonByBombingTheCannonAndKeepsAFasterTime()
	{
		// A kept time of 1000 s is slower than any real run, so the new time replaces it.
		PlayerPrefs.SetFloat("Level2Time", 1000);
		Load("Level2");
		Assert.Equal("Destroy All Cannons", Text("Objective1"));
		BombCannon();
		Assert.Equal("HUD,YouWin", Canvases());
		Assert.Equal(Text("timer"), Text("LvlC"));
		Assert.Equal(One<Level2Script>().guiTime, PlayerPrefs.GetFloat("Level2Time"));
	}

	[Fact]
	public void Level3HomingBulletsFollowTheShipAndTheLevelIsWonByBombing()
	{
		Load("Level3");
		Assert.Equal("Destroy All HS Cannons", Text("Objective1"));
		var mov = One<movment>();
		Engine.held.Add("LeftShift");
		FramesUntil(() => Ship.position.z < -60);
		Engine.held.Remove("LeftShift");
		Axis("Horizontal", 1, 90);
		FramesUntil(() => Count("tracking") > 0);
		Engine.held.Add("LeftShift");
		Frames(30);
		Engine.held.Remove("LeftShift");
		Frames(30);
		Transform bullet = GameObject.FindGameObjectWithTag("tracking").transform;
		Assert.True(Ship.position.x < -3);
		// A dot product above 0.999 means the homing bullet faces within about 2.6° of the ship.
		Assert.True(Vector3.Dot(bullet.forward, (Ship.position - bullet.position).normalized) > 0.999f);
		FramesUntil(() => mov.lives < 3);
		Assert.Equal(2, mov.lives);
		// After the life is lost, health is back at its maximum of 3.
		Assert.Equal(3, mov.health);

		Frames(101);
		BombCannon();
		Assert.Equal("HUD,YouWin", Canvases());
		Assert.Equal(One<Level3Script>().guiTime, PlayerPrefs.GetFloat("Level3Time"));
	}

	[Fact]
	public void Level4WantsTheMeteorsAndTheCannonGone()
	{
		Load("Level4");
		Assert.Equal("Destroy All Meteors", Text("Objective1"));
		Assert.Equal("Destroy All Cannons", Text("Objective2"));
		ShootBothMeteors();
		// Breaking the meteors alone does not win Level4.
		Assert.Equal(0, Count("Meteor"));
		Assert.Equal("HUD", Canvases());
		BombCannon();
		Assert.Equal("HUD,YouWin", Canvases());
		Assert.Equal(One<Level4Script>().guiTime, PlayerPrefs.GetFloat("Level4Time"));
	}

	[Fact]
	public void LevelsEndInGameOverWithNoAmmoBombsOrBlastLeft()
	{
		foreach (string level in new[] { "Level1", "Level2", "Level3", "Level4" })
		{
			Load(level);
			Axis("Vertical", 1, 90);
			for (int i = 0; i < 20; i++)
			{
				Press("Fire1");
				Frames(1);
			}
			for (int i = 0; i < 4; i++) Press("Mouse1");
			Axis("Bomb", -1, 1);
			Press("Mouse1");
			// GameOver appears between 238 and 241 frames after the blast, in step with the
			// 240-frame life of a BOMB.
			Frames(237);
			Assert.Equal("HUD", Canvases());
			Frames(4);
			Assert.Equal("HUD,GameOver", Canvases());
		}
	}
}

// The scenes of the game, built in code as the Unity editor holds them, with the scripts' fields set as in the Inspector.
// Art and sound are missing: every clip is a second of silence, and particles, lights and fragments are plain objects.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code and hands each builder to Engine.scenes under its scene name. Level
/// makes the ship, its weapons, the camera, the HUD and the pause menu, then adds meteors and a
/// cannon as asked, and returns an empty object for the level script. Wire then fills that script
/// from the HUD labels that Level has just left in the static fields, so within a scene Wire has to
/// run after Level. Helper methods at the end create, parent, tag and prefab the objects.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Level sets these and Wire reads them, so each new level overwrites them; FreeMode sets them
	/// too but never wires them.
	/// </summary>
	static Text[] objectives;
	static Text timer, lvlC;
	static Canvas youWin;
	/// <summary>
	/// 44100 samples at 44100 Hz on one channel make a clip one second long, and every sound slot
	/// in every scene shares it.
	/// </summary>
	static readonly AudioClip blank = AudioClip.Create("blank", 44100, 1, 44100, false);

	/// <summary>
	/// The level builders differ only in the arguments they give Level: whether there are meteors,
	/// and the tag of the cannon's bullets, with null for no cannon. FreeMode gets the same scene
	/// as Level4 but no level script.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["MainMenue"] = MainMenue;
		Engine.scenes["Level1"] = () => Wire(Level(true, null).AddComponent<Level1Script>());
		Engine.scenes["Level2"] = () => Wire(Level(false, "nottracking").AddComponent<Level2Script>());
		Engine.scenes["Level3"] = () => Wire(Level(false, "tracking").AddComponent<Level3Script>());
		Engine.scenes["Level4"] = () => Wire(Level(true, "nottracking").AddComponent<Level4Script>());
		Engine.scenes["FreeMode"] = () => Level(true, "nottracking");
	}

	static void MainMenue()
	{
		// Every panel starts active. The score labels are children of TopScores, so they show and
		// hide with it.
		var menu = Make("Menu").AddComponent<buttonmanager>();
		menu.MainMenu = Panel("MainMenu", "Main Menu", true);
		menu.Options = Panel("Options", "Options", true);
		menu.Credits = Panel("Credits", "Credits", true);
		menu.StartGame1 = Panel("StartGame1", "Start Game", true);
		menu.LevelSelect = Panel("LevelSelect", "Level Select", true);
		menu.TopScores = Panel("TopScores", "Top Scores", true);
		menu.Lvl1 = Label("Lvl1", menu.TopScores.transform);
		menu.Lvl2 = Label("Lvl2", menu.TopScores.transform);
		menu.Lvl3 = Label("Lvl3", menu.TopScores.transform);
		menu.Lvl4 = Label("Lvl4", menu.TopScores.transform);
		menu.ExplosionNoiseObj = Noise();
		menu.Boop = blank;
	}

	// The ship at the origin flies along its local -z, so meteors and cannons stand ahead of it at -z.
	static GameObject Level(bool meteors, string bullets)
	{
		// The level has one noise prefab and one particle prefab, shared by every script that
		// needs them.
		GameObject noise = Noise(), partSystem = Prefab(Make("Part_System"));
		partSystem.AddComponent<ParticleSystem>();

		// The HUD comes first, so that ScreenOverlay counts the bombs on the field before fire drops one.
		var hud = Make("HUD");
		// The ship is tagged ship and sits at the origin, with a sphere of radius 1 that meteors,
		// bullets, bombs and the cannon's range meet.
		var ship = Make("Ship", null, 0, 0, 0, "ship");
		var mov = ship.AddComponent<movment>();
		var shoot = ship.AddComponent<fire>();
		var shield = ship.AddComponent<ShieldScript>();
		var flames = ship.AddComponent<jetflames>();
		ship.AddComponent<AudioSource>().clip = blank;
		mov.ship = ship.AddComponent<Rigidbody>();
		ship.AddComponent<SphereCollider>().radius = 1;
		mov.smoothing = 60;
		mov.maxspeed = 50;
		mov.Tinc = 2;
		mov.lives = 3;
		mov.maxhealth = 3;
		mov.fship = Prefab(Make("fship"));
		mov.Part_System = partSystem;
		mov.ExplosionObj = noise;
		mov.ShipExploding = shoot.Shoot = shoot.PlantBomb = blank;
		flames.ship = ship;
		// Flame and lamp sit 2 along +z, which is behind the ship since it flies along -z.
		flames.flame1 = Make("Flame", ship.transform, 0, 0, 2).AddComponent<ParticleSystem>().transform;
		flames.lamp1 = Make("Lamp", ship.transform, 0, 0, 2).AddComponent<Light>().transform;
		// A shell flies along its emitter's -z (expl), so the crosshair that the emitters face stands behind the ship.
		var crosshair = Make("Crosshair", ship.transform, 0, 0, 1000).transform;
		// The two emitters stand 1 to each side and 2 ahead, so each shot makes two shells.
		shoot.Bullet_Emitter = Make("Bullet_Emitter", ship.transform, -1, 0, -2);
		shoot.Bullet_Emitter2 = Make("Bullet_Emitter2", ship.transform, 1, 0, -2);
		shoot.Bullet_Emitter.AddComponent<cannonpoint>().crosshair = crosshair;
		shoot.Bullet_Emitter2.AddComponent<cannonpoint>().crosshair = crosshair;
		// Shells are clones of this prefab, and the tests count them by the tag bullet.
		shoot.Bullet = Prefab(Projectile("Shell", "bullet", noise, partSystem));
		shoot.ExplosionNoiseObj = noise;
		shoot.Ammo = 20;
		shoot.NumBombs = 5;
		shield.uselength = 480;
		shield.cooldownlength = 900;
		shield.currentcooldown = 900;

		// The bomb is built in the scene and then taken out at the Prefab call below, together
		// with its two lights, because Engine.Prefab walks the children. Fbomb is tagged BOMB and
		// has a radius of 15; the tests see each BombShell give way to one.
		var bomb = Make("Bomb", null, 0, 0, 0, "BombShell").AddComponent<bombstuff>();
		bomb.light1 = Make("Light1", bomb.transform, -1, 0, 0).AddComponent<Light>().gameObject;
		bomb.light2 = Make("Light2", bomb.transform, 1, 0, 0).AddComponent<Light>().gameObject;
		bomb.explosion = Prefab(Make("Explosion")).AddComponent<ParticleSystem>();
		bomb.Fbomb = Prefab(Make("Fbomb", null, 0, 0, 0, "BOMB"));
		bomb.Fbomb.AddComponent<SphereCollider>().radius = 15;
		bomb.ExplosionNoiseObj = noise;
		bomb.ExplosionS = blank;
		shoot.Bomb = Prefab(bomb.gameObject);

		// The camera starts 5 up and 20 along +z, the offset behind the ship that ShipTests
		// expects it to keep.
		var cam = Make("Camera", null, 0, 5, 20).AddComponent<camove>();
		cam.follower = ship.transform;
		cam.distanceback = -20;
		cam.distanceup = 5;
		cam.smoothing = 5;
		mov.cam = cam.transform;

		hud.AddComponent<Canvas>();
		var overlay = hud.AddComponent<ScreenOverlay>();
		overlay.Ammo = Label("Ammo", hud.transform);
		overlay.BombAm = Label("BombAm", hud.transform);
		shield.ShieldsUp = Label("ShieldsUp", hud.transform);
		objectives = new[] { Label("Objective1", hud.transform), Label("Objective2", hud.transform), Label("Objective3", hud.transform) };
		timer = Label("timer", hud.transform);
		// Health and cooldown bars are 150 wide and the speed bar 75; the tests read these widths
		// back.
		mov.healthbar = Bar("healthbar", hud.transform, 150);
		mov.speedbar = Bar("speedbar", hud.transform, 75);
		shield.CoolDownBar = Bar("CoolDownBar", hud.transform, 150);
		// YOU WIN starts hidden and GAME OVER starts active. The pause panels below are children
		// of PauseMenu and start hidden.
		youWin = Panel("YouWin", "YOU WIN", false).GetComponent<Canvas>();
		lvlC = Label("LvlC", youWin.transform);
		mov.GameOver = Panel("GameOver", "GAME OVER", true);

		var pause = Make("PauseMenu").AddComponent<pausemenu>();
		pause.pm = Panel("pm", "Paused", false, pause.transform).transform;
		pause.Controls = Panel("Controls", "Controls", false, pause.transform);
		pause.ExplosionNoiseObj = noise;
		pause.Boop1 = blank;

		if (meteors) Meteors(noise);
		if (bullets != null) Cannon(bullets, noise, partSystem);
		// A new empty object that the Register lambdas give the level script.
		return Make("Level");
	}

	/// <summary>
	/// Because the parameter is dynamic, the four level script types need no shared base: each
	/// member is bound by name at run time, and a type that lacks one throws a
	/// RuntimeBinderException there.
	/// </summary>
	static void Wire(dynamic script)
	{
		script.Objective1 = objectives[0];
		script.Objective2 = objectives[1];
		script.Objective3 = objectives[2];
		script.timer = timer;
		script.LvlC = lvlC;
		script.YouWin = youWin;
	}

	// Two meteors straight ahead in the line of fire, at 20 and 60.
	static void Meteors(GameObject noise)
	{
		// The meteor and its fractured form become prefabs. The spawner holds the meteor, and the
		// two tagged spawn points mark where meteors go.
		var meteor = Make("Meteor", null, 0, 0, 0, "Meteor").AddComponent<Meteor>();
		meteor.gameObject.AddComponent<SphereCollider>();
		meteor.BreakingNoiseObject = noise;
		meteor.Breaking = blank;
		meteor.fracturedm = Make("FracturedMeteor");
		// This makes 42 pieces in 6 columns and 7 rows, 0.1 apart: i % 6 gives x from -0.25 to
		// 0.25, and integer i / 6 gives y from -0.3 to 0.3. For i = 13, x = (1 - 2.5) / 10 = -0.15
		// and y = (2 - 3) / 10 = -0.1.
		for (int i = 0; i < 42; i++)
			Make("Piece", meteor.fracturedm.transform, (i % 6 - 2.5f) / 10, (i / 6 - 3) / 10f, 0).AddComponent<Rigidbody>();
		Prefab(meteor.fracturedm);
		Make("MeteorSpawner").AddComponent<MeteorSpawner>().Meteor = Prefab(meteor.gameObject);
		Make("Spawner1", null, 0, 0, -20, "MeteorSpawner");
		Make("Spawner2", null, 0, 0, -60, "MeteorSpawner");
	}

	// A cannon 10 below the ship's line and 120 ahead, facing aside, whose range reaches 100 around it.
	static void Cannon(string bullets, GameObject noise, GameObject partSystem)
	{
		// The ship's radius-1 sphere meets this radius-100 trigger when the centres are less than
		// 101 apart. With the cannon 10 below, that means 100 + (z + 120)² < 10201, so the ship
		// must pass about z = -19.5; at the origin it is about 120.4 away and out of range.
		var range = Make("Cannon", null, 0, -10, -120).AddComponent<shiptracking>();
		range.transform.localRotation = Quaternion.Euler(0, 90, 0);
		// Engine.Contacts skips pairs that share a root, so this trigger never touches the base
		// and barrel that hang under it.
		var trigger = range.gameObject.AddComponent<SphereCollider>();
		trigger.radius = 100;
		trigger.isTrigger = true;
		var cannonBase = Make("Base", range.transform).AddComponent<basemovment>();
		cannonBase.gameObject.AddComponent<SphereCollider>().radius = 2;
		// The parts ending in L are the live cannon and the prefabs ending in F are its broken
		// pieces; once the cannon is bombed, the tests find a cannonbitF clone and no Barrel.
		var barrel = Make("Barrel", range.transform, 0, 3, 0, "Barrel").AddComponent<cannonmov>();
		barrel.gameObject.AddComponent<SphereCollider>().radius = 1.5f;
		Make("Torus", range.transform, 0, 1.5f, 0);
		cannonBase.range_detector = barrel.range_detector = range.gameObject;
		cannonBase.Cannonbit = barrel.gameObject;
		cannonBase.lookspeed = barrel.lookspeed = 2;
		barrel.BasebitL = Make("BasebitL", range.transform);
		barrel.TorusL = Make("TorusL", range.transform, 0, 1.5f, 0);
		barrel.cannonbitF = Prefab(Make("cannonbitF"));
		barrel.BasebitF = Prefab(Make("BasebitF"));
		barrel.TorusF = Prefab(Make("TorusF"));
		// The emitter is a child of the barrel, 3 along its local z, so it turns with the barrel.
		range.BulletEmmiter = Make("BulletEmmiter", barrel.transform, 0, 0, 3).transform;
		range.CannonRotation = barrel.gameObject;
		range.ExplosionNoiseObj = noise;
		range.CannonFire = blank;
		range.WaitTime = 120;
		// The bullet tag is the one passed in, nottracking or tracking, and the tests count
		// bullets by it.
		range.bullet = Projectile("CannonBullet", bullets, noise, partSystem);
		Prefab(range.bullet).AddComponent<bulletscript>();
	}

	/// <summary>
	/// Shells and cannon bullets are built the same way, as a sphere of the default radius; only
	/// the tag tells them apart.
	/// </summary>
	static GameObject Projectile(string name, string tag, GameObject noise, GameObject partSystem)
	{
		var shell = Make(name, null, 0, 0, 0, tag).AddComponent<expl>();
		shell.gameObject.AddComponent<SphereCollider>();
		shell.Part_System = partSystem;
		shell.ExplosionNoiseObj = noise;
		shell.ExplosionN = blank;
		return shell.gameObject;
	}

	/// <summary>
	/// SetParent with false keeps the local values, so x, y and z are relative to the parent, or
	/// are world coordinates when the parent is null.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var obj = new GameObject(name) { tag = tag };
		obj.transform.SetParent(parent, false);
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}

	/// <summary>
	/// Returns its argument so that a prefab can be made inline.
	/// </summary>
	static GameObject Prefab(GameObject obj)
	{
		Engine.Prefab(obj);
		return obj;
	}

	static GameObject Noise()
	{
		var noise = Prefab(Make("Noise"));
		noise.AddComponent<AudioSource>();
		return noise;
	}

	/// <summary>
	/// A canvas titled by a Text; active decides whether it shows from the start.
	/// </summary>
	static GameObject Panel(string name, string title, bool active, Transform parent = null)
	{
		var panel = Make(name, parent);
		panel.AddComponent<Canvas>();
		panel.AddComponent<Text>().text = title;
		panel.SetActive(active);
		return panel;
	}

	static Text Label(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	/// <summary>
	/// The width goes on the RectTransform, and Image.rectTransform finds that same component again
	/// on this object.
	/// </summary>
	static Image Bar(string name, Transform parent, float width)
	{
		var bar = Make(name, parent);
		bar.AddComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
		return bar.AddComponent<Image>();
	}
}

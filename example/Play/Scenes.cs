/*
 * Builds each scene from freshly made GameObjects, wired by field as scene files would be, and
 * holds the prefabs the scripts clone. Begin wipes the engine, rebuilds the prefabs into the
 * static fields and installs Build as the scene loader. After that, every Engine.Load, whether
 * from Begin or from a script, calls Build once the old non-kept objects are gone. Every scene
 * gets a GameManager with FadeIn, and the breathing and cough scenes share setup through Breathing
 * and CoughGame. Creation order matters, since the engine starts and updates behaviours in the
 * order their objects and components were made.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the part of Unity's scene files: builds the objects each scene holds, wired as the
/// inspector would, and the prefabs the scripts instantiate.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Prefabs made by MakePrefabs: they are kept out of Engine.objects, so only their clones
	/// update, and Build reads them again on every load.
	/// </summary>
	static GameObject oxygen, pollution, keeper, music, puff, tutorialKeeper;
	static GameObject[] spits;

	/// <summary>
	/// The parent is set before localPosition, so x and y become offsets from the parent. The
	/// parent setter alone would keep the world position instead.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y);
		o.SetActive(active);
		return o;
	}

	static GameObject Sound(string name, bool active = true)
	{
		GameObject o = Make(name, active: active);
		o.AddComponent<AudioSource>();
		return o;
	}

	static Text Label(string name) => Make(name).AddComponent<Text>();
	static GameObject Prefab(GameObject o) => Engine.MakePrefab(o);

	/// <summary>
	/// Engine.Physics skips any pair where neither collider has a Rigidbody2D, so body decides
	/// whether this object can meet bodiless colliders such as the edges or the target. A trigger
	/// on either side gives OnTriggerEnter2D rather than OnCollisionEnter2D.
	/// </summary>
	static void Collide(GameObject o, float radius, bool trigger, bool body = false, bool enabled = true)
	{
		Collider2D c = o.AddComponent<Collider2D>();
		c.radius = radius;
		c.isTrigger = trigger;
		c.enabled = enabled;
		if (body)
			o.AddComponent<Rigidbody2D>();
	}

	/// <summary>
	/// A solid, bodiless collider tagged pollute, made either loose as a prefab or as a child of
	/// the tutorial keeper.
	/// </summary>
	static GameObject Stuck(GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject o = Make("StuckPollution", parent, x, y);
		o.tag = "pollute";
		Collide(o, .25f, false);
		o.AddComponent<Animation>();
		o.AddComponent<pollutionsavedBehavior>();
		return o;
	}

	static void MakePrefabs()
	{
		// Each prefab is registered in Engine.objects by Make and pulled out again by Prefab
		// before any frame runs. No Start or Update ever reaches it, though AddComponent has
		// already sent Awake.
		GameObject healthPlus = Make("HealthPlus");
		healthPlus.AddComponent<AudioSource>();
		healthPlus.AddComponent<randompitch>();
		healthPlus.AddComponent<particleturnoff>();
		oxygen = Make("Oxygen");
		Collide(oxygen, .25f, true, true);
		oxygen.AddComponent<particleBehavior>().prefab = Prefab(healthPlus);
		pollution = Make("Pollution");
		Collide(pollution, .25f, false, true);
		pollution.AddComponent<pollutionBehavior>().prefab = Prefab(Stuck());
		keeper = Make("Keeper");
		keeper.AddComponent<nodestroy>();
		music = Make("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicDontDestroy>();
		spits = new[] { Prefab(Make("Spit1")), Prefab(Make("Spit2")), Prefab(Make("Spit3")) };
		puff = Make("Puff");
		puff.AddComponent<Air>();
		tutorialKeeper = Make("TutorialKeeper");
		tutorialKeeper.AddComponent<KeeperTutorial>();
		// MakePrefab removes the keeper's whole subtree, so these three children leave
		// Engine.objects with it and are copied whenever the keeper is instantiated.
		Stuck(tutorialKeeper, .5f, 0);
		Stuck(tutorialKeeper, -.5f, .5f);
		Stuck(tutorialKeeper, 0, -.5f);
		// Removes the six top-level prefabs not yet removed; healthPlus, the loose StuckPollution
		// and the spits were removed where they were assigned.
		foreach (GameObject o in new[] { oxygen, pollution, keeper, music, puff, tutorialKeeper })
			Prefab(o);
	}

	/// <summary>Starts a fresh run of the game on the named scene.</summary>
	public static void Begin(string scene)
	{
		// Reset comes first: it marks every current object destroyed and clears time, prefs and
		// input, and only then are the prefabs built fresh.
		Engine.Reset();
		MakePrefabs();
		// The loader must be set before Load calls it; loads that scripts request later reuse it.
		UnityEngine.SceneManagement.SceneManager.loader = Build;
		Engine.Load(scene);
	}

	public static void Build(string scene)
	{
		// Made ahead of GameManager only in breatheTutorial, so the Tutorial behaviour gets Start
		// and Update before the GameManager's behaviours each frame.
		GameObject tutorialObject = scene == "breatheTutorial" ? Make("Tutorial") : null;
		GameObject gameManager = Make("GameManager");
		gameManager.AddComponent<FadeIn>().fadeOutTexture = new Texture2D();
		// A scene name that matches no case below gets only this GameManager.
		if (scene is "Skyline" or "breathe" or "Cough" or "CoughTutorial" or "VacationCounter")
		{
			GameObject ambient = Sound("AmbientSFX");
			AudioFade fade = ambient.AddComponent<AudioFade>();
			fade.MasterAudio = ambient;
			fade.maximumVolume = .5f;
			fade.speed = 1;
		}
		switch (scene)
		{
			case "Menu":
				Make("Menu").AddComponent<StartMenu>().days = 6;
				GameObject background = Make("Background");
				background.AddComponent<Renderer>();
				background.AddComponent<colorBackground>().step1 = true;
				Make("Puffs").AddComponent<SpawnContinuous>().projectile = puff;
				break;
			case "StartTitles":
			case "WinTitles":
				GameObject story = Make("Story");
				story.AddComponent<Text>();
				story.AddComponent<AudioSource>();
				Texttyper typer = story.AddComponent<Texttyper>();
				typer.gameManager = gameManager;
				typer.levelname = scene == "StartTitles" ? "Skyline" : "Menu";
				// Instantiate names the copy Music(Clone), so its name is set back. The End scene
				// is handed the prefab itself, not this copy.
				if (scene == "StartTitles")
					UnityEngine.Object.Instantiate(music, new Vector3(), Quaternion.identity).name = "Music";
				else
					Make("Share").AddComponent<SocialButtons>();
				break;
			case "Skyline":
				WeatherControl weather = Make("Weather").AddComponent<WeatherControl>();
				weather.instructions = Label("Day");
				weather.smog2 = Make("Smog2");
				weather.smog3 = Make("Smog3");
				break;
			case "breathe":
				// Breathing must run first, because it makes the HealthBar that GameObject.Find
				// looks up on the next line.
				Breathing(gameManager);
				gameManager.AddComponent<HealthSlider>().UIBar = GameObject.Find("HealthBar");
				gameManager.AddComponent<BreathingSlider>();
				SpawnerCircle spawner = Make("Spawner").AddComponent<SpawnerCircle>();
				spawner.prefab = oxygen;
				spawner.prefab2 = pollution;
				GameObject meter = Make("DistanceMeter");
				Distance distance = meter.AddComponent<Distance>();
				distance.gameManager = gameManager;
				distance.icon = Make("Icon", meter);
				distance.bellSFX = Sound("BellSFX", false);
				FadeEnd vignette = Make("Vignette").AddComponent<FadeEnd>();
				vignette.gameManager = gameManager;
				vignette.fadeOutTexture = new Texture2D();
				WeatherGameState sky = Make("Sky").AddComponent<WeatherGameState>();
				sky.smog2 = Make("Smog2");
				sky.smog3 = Make("Smog3");
				sky.mask = Make("Mask");
				sky.ribbon = Make("Ribbon");
				sky.Easy = Make("Easy");
				sky.Medium = Make("Medium");
				sky.Hard = Make("Hard");
				GameObject canvas = Make("Canvas");
				canvas.AddComponent<MenuButton>().Menu = Make("PauseMenu", canvas);
				break;
			case "Cough":
				Phlem phlem = CoughGame(gameManager.AddComponent<Phlem>());
				gameManager.AddComponent<GirlHealth>().girl = phlem.girl;
				GameObject bar = Make("CoughBar");
				Cough cough = bar.AddComponent<Cough>();
				cough.icon = Make("Icon", bar);
				cough.speed = 3;
				break;
			case "VacationCounter":
				vacationCounter calendar = Make("Calendar").AddComponent<vacationCounter>();
				calendar.Counter = Label("Counter");
				calendar.xmarks = new GameObject[6];
				// Six marks 2 apart, X1 at x 0 through X6 at x 10, with the star after them at 12.
				for (int i = 0; i < 6; i++)
					calendar.xmarks[i] = Make("X" + (i + 1), null, i * 2);
				calendar.star = Make("Star", null, 12);
				calendar.icon = Make("Icon");
				calendar.Lightswitch = Make("Lightswitch", active: false);
				calendar.Black = Make("Black", active: false);
				calendar.Cloud = Make("Cloud");
				calendar.ClickSFX = Sound("ClickSFX");
				calendar.ClickSFX.AddComponent<AudioManager>();
				break;
			case "WinScreen":
				Winanimation win = Make("WinAnimation").AddComponent<Winanimation>();
				win.Scene1 = Make("Scene1");
				win.Scene1.AddComponent<Animation>();
				win.Scene2 = Make("Scene2");
				win.Scene3 = Make("Scene3");
				break;
			case "End":
				GameObject endText = Make("EndText");
				EndRestart end = endText.AddComponent<EndRestart>();
				endText.AddComponent<AudioSource>();
				end.gameManager = gameManager;
				end.Music = music;
				end.Counter = Label("Counter");
				end.instructions = Label("Instructions");
				Sound("SadSong").AddComponent<SadSongEnding>();
				Make("Timer").AddComponent<restart>();
				break;
			case "breatheTutorial":
				// The Tutorial reuses the BreathingSphere's lung, bar, counter and breath sounds,
				// so both point at the same objects.
				BreathingSphere sphere = Breathing(gameManager);
				gameManager.AddComponent<FadeTransition>().fadeOutTexture = new Texture2D();
				Tutorial tutorial = tutorialObject.AddComponent<Tutorial>();
				tutorial.girl = sphere.girl;
				tutorial.GameManager = gameManager;
				// Only the first spawner is oxygen-only, and all three start inactive.
				tutorial.Spawner1 = Spawner("Spawner1", true);
				tutorial.Spawner2 = Spawner("Spawner2", false);
				tutorial.Spawner3 = Spawner("Spawner3", false);
				tutorial.instructions = Label("Instructions");
				tutorial.lung = sphere.lung;
				tutorial.lungMaster = GameObject.Find("Lungs");
				tutorial.lunghealthtutorial = Make("LungHealthTutorial");
				tutorial.Distancemeter = Make("Distancemeter", active: false);
				tutorial.icon = Make("Icon", tutorial.Distancemeter);
				tutorial.bellSFX = Sound("BellSFX", false);
				tutorial.healthicon = new[] { Make("HealthIcon1", active: false), Make("HealthIcon2", active: false) };
				tutorial.typedescription = new GameObject[0];
				tutorial.UIBar = sphere.UIBar;
				tutorial.HealthColorCounter = sphere.HealthColorCounter;
				tutorial.breathinSFX = sphere.breathinSFX;
				tutorial.breathoutSFX = sphere.breathoutSFX;
				Sound("Music").AddComponent<MusicDontDestroyTutorial>();
				break;
			case "CoughTutorial":
				// Added before Phlem on the same object, so CoughTutorial's Start and Update run
				// first each frame.
				CoughTutorial lesson = gameManager.AddComponent<CoughTutorial>();
				Phlem game = gameManager.AddComponent<Phlem>();
				game.tutorial = true;
				gameManager.AddComponent<FadeTransition>().fadeOutTexture = new Texture2D();
				CoughGame(game);
				// The pointer starts opposite the target, so it stops there only once it has turned.
				game.rotatePoint.transform.eulerAngles = new Vector3(0, 0, 180);
				lesson.GameManager = gameManager;
				lesson.rotatePoint = game.rotatePoint;
				lesson.rotateGoal = game.rotateGoal;
				lesson.Target = game.target;
				// Sits at the icon's spot on the turning point. Its body collider of .26 meets the
				// target's .26 trigger once the centres are within .52, and then TargetHit calls
				// StopPoint whenever Phlem is disabled.
				lesson.PointerTutorial = Make("PointerTutorial", game.rotatePoint, 0, 3);
				Collide(lesson.PointerTutorial, .26f, false, true);
				lesson.Pointer = Make("Pointer");
				lesson.instructions = Label("Instructions");
				lesson.Try1 = game.Try1;
				lesson.Try2 = game.Try2;
				lesson.Try3 = game.Try3;
				lesson.girl = game.girl;
				lesson.lougie1SFX = game.lougie1SFX;
				lesson.lougie2SFX = game.lougie2SFX;
				lesson.lougie3SFX = game.lougie3SFX;
				lesson.spitSFX = game.spitSFX;
				lesson.projectile3 = game.projectile3;
				// The lesson gets a live clone at this point as well as the prefab itself.
				lesson.keepertutorial = UnityEngine.Object.Instantiate(tutorialKeeper, new Vector3(-1.770678f, 2.224885f, 0), Quaternion.identity);
				lesson.keepertutorialPrefab = tutorialKeeper;
				break;
		}
	}

	/// <summary>The breathing player shared by breathe and breatheTutorial.</summary>
	static BreathingSphere Breathing(GameObject gameManager)
	{
		BreathingSphere b = gameManager.AddComponent<BreathingSphere>();
		b.maxDistance = 8;
		GameObject lungs = Make("Lungs");
		lungs.AddComponent<LungScale>().gameManager = gameManager;
		// One Lung object serves as both lung and HealthColorCounter.
		b.lung = b.HealthColorCounter = Make("Lung", lungs);
		b.lung.tag = "lungs";
		Collide(b.lung, .5f, true);
		b.lung.AddComponent<Animation>();
		b.lung.AddComponent<Renderer>();
		b.UIBar = Make("HealthBar");
		b.UIBar.AddComponent<Scrollbar>();
		b.breathCounter = Label("HealthText");
		b.girl = Make("Girl");
		b.girl.AddComponent<Animator>();
		b.breathinganim = Make("BreathingAnim");
		b.breathinganim.AddComponent<Animator>();
		b.breathinSFX = Sound("BreathInSFX");
		b.breathoutSFX = Sound("BreathOutSFX");
		b.CoughSFX = Sound("CoughSFX", false);
		b.SickSFX = Sound("SickSFX", false);
		b.blowinEffect = Make("BlowIn");
		b.blowoutEffect = Make("BlowOut");
		b.CameraObject = Make("Main Camera");
		b.CameraObject.transform.position = new Vector3(0, 0, -6);
		Camera camera = b.CameraObject.AddComponent<Camera>();
		camera.orthographicSize = 10;
		b.CameraObject.AddComponent<CamShakeSimple>().mainCamera = camera;
		GameObject core = Make("TargetPoint");
		core.tag = "core";
		Collide(core, .5f, true);
		// A ring of edges from radius 9 outwards, beyond the spawn ring of radius 6 to 8.
		for (int i = 0; i < 8; i++)
		{
			// Centres lie 21 out at 45 degree steps. Neighbours are 2·21·sin 22.5° ≈ 16.1 apart,
			// under the 24 of two radii, so the circles overlap without gaps.
			GameObject edge = Make("Edge", null, 21 * MathF.Cos(i * MathF.PI / 4), 21 * MathF.Sin(i * MathF.PI / 4));
			edge.tag = "destroy";
			Collide(edge, 12, true);
		}
		Bootloader loader = Make("Loader").AddComponent<Bootloader>();
		// Instantiate appends (Clone) to the prefab's name, so this is the name a cloned Keeper
		// carries.
		loader.item = "Keeper(Clone)";
		loader.KeeperPrefab = keeper;
		return b;
	}

	static GameObject Spawner(string name, bool oxygenOnly)
	{
		GameObject o = Make(name, active: false);
		SpawnerCircleTutorial s = o.AddComponent<SpawnerCircleTutorial>();
		s.prefab = oxygen;
		s.prefab2 = pollution;
		// Exactly one count is zeroed, so each spawner sends only oxygen or only pollution.
		if (oxygenOnly)
			s.numObjectsPollution = 0;
		else
			s.numObjectsAir = 0;
		return o;
	}

	/// <summary>The cough mini-game's pointer, goal, tries and sounds, shared by Cough and CoughTutorial.</summary>
	static Phlem CoughGame(Phlem p)
	{
		p.rotatePoint = Make("RotatePoint");
		// Icon and target both sit 3 units up from pivots at the origin, so they meet when the
		// pivots face the same way. The icon's collider is made disabled, and Engine.Physics skips
		// disabled colliders.
		p.icon = Make("Icon", p.rotatePoint, 0, 3);
		Collide(p.icon, .26f, false, true, false);
		p.rotateGoal = Make("RotateGoal");
		p.target = Make("Target", p.rotateGoal, 0, 3);
		p.target.AddComponent<Renderer>();
		Collide(p.target, .26f, true);
		p.target.AddComponent<TargetHit>();
		p.Try1 = Make("Try1");
		p.Try2 = Make("Try2");
		p.Try3 = Make("Try3");
		p.Wrong1 = Make("Wrong1", active: false);
		p.Wrong2 = Make("Wrong2", active: false);
		p.Wrong3 = Make("Wrong3", active: false);
		p.girl = Make("Girl");
		p.girl.AddComponent<Animator>();
		p.lougie1SFX = Sound("Lougie1SFX", false);
		p.lougie2SFX = Sound("Lougie2SFX", false);
		p.lougie3SFX = Sound("Lougie3SFX", false);
		p.spitSFX = Sound("SpitSFX", false);
		p.splashSFX = Sound("SplashSFX", false);
		p.projectile = spits[0];
		p.projectile2 = spits[1];
		p.projectile3 = spits[2];
		return p;
	}
}

// The host's part: scene 0 as the engine would load it from the scene file, built in code. Every script of src/ sits on
// its object with the inspector fields that it reads filled; there is no art, only empty objects with the components
// that the scripts use. Prefabs are kept out of the scene for Instantiate to copy.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Step calls build again whenever level 0 loads, after clearing every object, so each
/// static field here is reassigned on every load. It must therefore reach the fresh objects, not
/// ones from an earlier build.
/// </summary>
public static class scene
{
	// What the host reaches for: the touch area, the player, the fighter and the animations whose events it raises.
	public static control touch;
	public static playergo player;
	public static fighter enemy;
	public static offshoot arm;
	public static Animator armanimator, shopanimator, upgradesanimator;
	public static GameObject shoplayout, upgradeslayout;
	/// <summary>
	/// Every object made through panel(). All of them start inactive. host.show lists the active
	/// ones by name.
	/// </summary>
	public static List<GameObject> panels;

	// Road and blocks travel along their up axis toward -z; the rest along -forward.
	static readonly Quaternion upright = Quaternion.Euler(-90, 0, 0);

	public static void build()
	{
		// A new list rather than a cleared one: host.step compares this reference before and after
		// a step to tell that the scene was rebuilt.
		panels = new List<GameObject>();
		// First, so that its Start loads the saved progress before the others read it (a script execution order).
		var first = make("interface", null, true);
		var canvas = make("canvas", null, true).AddComponent<Canvas>();
		// Only camera2 starts inactive; camera_povorot is added to it below.
		GameObject camera1 = view("camera1", true), camera2 = view("camera2", false), camera3 = view("camera3", true);

		var START = button("START", null, true);
		var SHOP = button("SHOP", null, true);
		var UPGRADES = button("UPGRADES", null, true);
		var SETTINGS = button("SETTINGS", null, true);
		// PAUSE and TOMENU start hidden, so tap reports them as not on screen until some script
		// activates them.
		var PAUSE = button("PAUSE", null, false);
		var TOMENU = button("TOMENU", null, false);
		var pauselayout = panel("pauselayout", null);
		var CONTINUE = button("CONTINUE", pauselayout, true);
		var MENUfromPAUSE = button("MENUfromPAUSE", pauselayout, true);
		shoplayout = panel("shoplayout", null);
		// host.step deactivates shoplayout once this animator's "shop" integer reads 2. Animators
		// added here default every parameter to 0.
		shopanimator = shoplayout.AddComponent<Animator>();
		var CHARACTERS = panel("CHARACTERS", shoplayout);
		var MENUfromSHOP = button("MENUfromSHOP", CHARACTERS, true);
		upgradeslayout = panel("upgradeslayout", null);
		upgradesanimator = upgradeslayout.AddComponent<Animator>();
		var MENUfromUPGRADES = button("MENUfromUPGRADES", upgradeslayout, true);
		var settingslayout = panel("settingslayout", null);
		settingslayout.AddComponent<settings>();
		var gameoverlayout = panel("gameoverlayout", null);
		var ABILITIES = panel("ABILITIES", null);
		var fightlayout = panel("minifightlayout", null);
		var scoretxt = text("scoretxt", null, true).gameObject;
		var moneytxt = text("moneytxt", null, true).gameObject;
		var levelbar = text("experience", null, true);
		// The experience text carries the exprerience script, whose leveltxt is that same Text.
		levelbar.gameObject.AddComponent<exprerience>().leveltxt = levelbar;
		var gauges = new GameObject[4];
		var chs = new GameObject[4];
		// Four ability gauges (ability1..ability4, empty and hidden) and four character objects
		// (ch1..ch4, hidden). The same arrays are handed to playergo, abilities and
		// interfacecontrol, so all three see one set of objects.
		for (int i = 0; i < chs.Length; i++)
		{
			var gauge = image("ability" + (i + 1), null, false);
			gauge.fillAmount = 0;
			gauges[i] = gauge.gameObject;
			chs[i] = make("ch" + (i + 1), null, false);
		}

		// The player and its world.
		var body = make("player", null, true);
		body.transform.position = new Vector3(0, 1.5f, -51);
		// The collider lets Engine.Triggers pair the player with blocks, coins and pickups. A pair
		// counts once their positions are less than 1 apart on every axis.
		body.AddComponent<CapsuleCollider>();
		player = body.AddComponent<playergo>();
		var power = body.AddComponent<powerups>();
		// host.run hands swipes to this control's OnBeginDrag. Its player field is the body's
		// transform.
		touch = make("touch", null, true).AddComponent<control>();
		touch.player = body.transform;
		touch.speed = 0.15f;
		var hands = make("hands", null, true);
		var zombies = make("zombies", null, false);
		zombies.AddComponent<zombies>();
		var blocks = new GameObject[25];
		// r % 9 / 3 picks the column and r % 3 the row. For r = 5: 5 / 3 = 1, so x = 0, and y =
		// 2.5. For r = 24: 24 % 9 = 6, 6 / 3 = 2, so x = 3.7, and y = 0.5. Every entry starts at z
		// = 100.
		for (int r = 0; r < blocks.Length; r++)
		{
			// Indices 0 to 8 are obstacles in cells 1 to 9 of control's grid; the rest are coins across the same cells.
			var cell = new Vector3((r % 9 / 3 - 1) * 3.7f, r % 3 + 0.5f, 100);
			blocks[r] = r < 9 ? prefab("block", "block", cell, upright) : coins("coins", cell, 1);
			// Obstacles carry their collider on the block itself. A coin group carries none; its
			// single coin holds the collider.
			if (r < 9) blocks[r].AddComponent<Collider>();
		}
		// The road prefab keeps a roadspawn pointing at itself. The Instantiate copy placed at z =
		// 30 is the road that the scene starts with.
		var road = prefab("road", "road", new Vector3(0, 0, 113), upright);
		road.AddComponent<roadspawn>().road = road;
		Object.Instantiate(road).transform.position = new Vector3(0, 0, 30);
		player.zombies = zombies;
		player.house1 = prefab("house1", "house", new Vector3(-10, 0, 120), Quaternion.identity);
		player.house2 = prefab("house2", "house", new Vector3(10, 0, 120), Quaternion.identity);
		player.spawnspeed = 1;
		player.scoretxt = scoretxt;
		player.moneytxt = moneytxt;
		player.hands = hands;
		// Each pickup has its own tag (powerup, powerup2, powerup3), and host.show lists every tag
		// that starts with "powerup". The pickups also get a collider, so they can trigger against
		// the player.
		player.MAGNET = pickup("MAGNET", "powerup", new Vector3(3.9f, 1.5f, 94.7f));
		player.MULTIPLIER = pickup("MULTIPLIER", "powerup2", new Vector3(-3.5f, 0.8f, 103));
		player.MULTIPLIER2 = pickup("MULTIPLIER2", "powerup3", new Vector3(0, 0.8f, 100));
		player.scene1 = make("scene1", null, true);
		player.chs = chs;
		player.ab = gauges;
		player.blocks = blocks;
		power.magnetability = image("magnettimer", null, false).gameObject;
		power.multipierability = image("multipliertimer", null, false).gameObject;
		power.multipier2ability = image("multiplier2timer", null, false).gameObject;
		// button returns the GameObject, so the Text added here sits on the button itself and is
		// printed by host.show as the button's label.
		power.magnetText = button("magnetplus", upgradeslayout, true, power.magnetplus).AddComponent<Text>();
		power.multiplierText = button("multiplierplus", upgradeslayout, true, power.multiplierplus).AddComponent<Text>();
		power.multiplier2Text = button("multiplier2plus", upgradeslayout, true, power.multiplier2plus).AddComponent<Text>();

		// camera_povorot sits on camera2, which starts inactive, so its scripts wait until it is
		// activated. secondcam and secondcam2 are plain transforms used only as targets.
		var camera = camera2.AddComponent<camera_povorot>();
		camera.secondcam = make("secondcam", null, true).transform;
		camera.secondcam.rotation = Quaternion.Euler(0, -180, 0);
		camera.secondcam2 = make("secondcam2", null, true).transform;
		camera.secondcam2.position = new Vector3(0, 4, -58);
		camera.secondcam2.rotation = Quaternion.Euler(15, 0, 0);
		camera.speed = 0.05f;

		// The shop.
		var shop = CHARACTERS.AddComponent<characters>();
		shop.price = text("price", CHARACTERS, true);
		shop.ab = new GameObject[4];
		shop.ch = new RectTransform[4];
		for (int i = 0; i < shop.ch.Length; i++)
		{
			shop.ab[i] = text("chability" + (i + 1), CHARACTERS, false).gameObject;
			// ui() added a RectTransform, and this cast expects it as the object's transform.
			shop.ch[i] = (RectTransform)ui("card" + (i + 1), CHARACTERS, true).transform;
		}
		shop.speed = 0.2f;
		// The argument tells the direction: 1 for next, 0 for previous.
		button("next", CHARACTERS, true, () => shop.nextch(1));
		button("previous", CHARACTERS, true, () => shop.nextch(0));
		button("select", CHARACTERS, true, player.choosech);

		// Abilities: character 2's hands, character 3's lasers and character 4's arm.
		var ability = make("abilities", null, true).AddComponent<abilities>();
		ability.ab = gauges;
		ability.ab1 = new GameObject[2];
		for (int i = 0; i < ability.ab1.Length; i++)
		{
			ability.ab1[i] = make("abilityhand" + (i + 1), null, false);
			ability.ab1[i].tag = "Ability";
			// i * 3 - 1.5 puts the two hands at x = -1.5 and x = 1.5. Their fall starts disabled.
			ability.ab1[i].transform.position = new Vector3(i * 3 - 1.5f, 3, -60);
			ability.ab1[i].AddComponent<fall>().enabled = false;
		}
		ability.ab2 = new GameObject[2];
		for (int i = 0; i < ability.ab2.Length; i++)
		{
			// Lasers are prefabs kept out of the scene, carrying fall2, not fall.
			ability.ab2[i] = Engine.Prefab("laser");
			ability.ab2[i].transform.position = new Vector3(0, 1.7f, -50);
			ability.ab2[i].AddComponent<fall2>();
		}
		ability.eye1 = make("eye1", null, true);
		// Five coins at local z 0, 3, 6, 9, 12, so from world z 30 to 42 as the group starts.
		ability.ultrabonus = coins("ultrabonus", new Vector3(0, 1.5f, 30), 5);
		var armobject = make("arm", null, true);
		// One Animator serves both abilities.rightarm and offshoot.rightarm. host.step counts the
		// steps while its "shoot" bool is set, and at 15, 30 and 45 raises shot, boommet and
		// shootoff.
		ability.rightarm = armanimator = armobject.AddComponent<Animator>();
		arm = armobject.AddComponent<offshoot>();
		arm.rightarm = armanimator;
		arm.fire = make("armfire", null, true).AddComponent<ParticleSystem>();
		// The boom starts hidden; the fire starts shown.
		arm.boom = make("boom", null, false).AddComponent<ParticleSystem>();
		button("fire", ABILITIES, true, ability.fire);

		// The chase's end: the fight, and the game-over screen where a zombie wanders.
		var fight = make("minifight", null, true).AddComponent<minifight>();
		fight.bar = image("bar", fightlayout, true).gameObject;
		fight.fbar = image("fbar", fightlayout, true).gameObject;
		// The fighter starts inactive, and host.step only raises its throws while it is active in
		// the hierarchy.
		fight.fighter = make("fighter", null, false);
		enemy = fight.fighter.AddComponent<fighter>();
		enemy.handr = make("fighterhandr", null, true);
		enemy.handr.transform.position = new Vector3(1, 3, -56);
		enemy.handl = make("fighterhandl", null, true);
		enemy.handl.transform.position = new Vector3(-1, 3, -56);
		enemy.brain = Engine.Prefab("brain");
		fight.minifightlayout = fightlayout;
		fight.black = make("black", null, false);
		fight.fcamera = make("fcamera", null, true);
		fight.hands = make("fighthands", null, false);
		fight.chs = new GameObject[4];
		// Indices 2i hold fightchN's right-hand animator and 2i + 1 its left-hand one. So animN1
		// is the right hand and animN2 the left.
		var anims = new Animator[8];
		for (int i = 0; i < fight.chs.Length; i++)
		{
			fight.chs[i] = make("fightch" + (i + 1), null, false);
			anims[2 * i] = make("fightch" + (i + 1) + "r", fight.chs[i], true).AddComponent<Animator>();
			anims[2 * i + 1] = make("fightch" + (i + 1) + "l", fight.chs[i], true).AddComponent<Animator>();
		}
		fight.anim11 = anims[0]; fight.anim12 = anims[1]; fight.anim21 = anims[2]; fight.anim22 = anims[3];
		fight.anim31 = anims[4]; fight.anim32 = anims[5]; fight.anim41 = anims[6]; fight.anim42 = anims[7];
		fight.hand2l = make("hand2l", null, true);
		fight.hand2r = make("hand2r", null, true);
		fight.hand3l = make("hand3l", null, true);
		fight.hand3r = make("hand3r", null, true);
		fight.ab2s = prefab("fighteffect2", "fight", Vector3.zero, Quaternion.identity);
		fight.ab3s = prefab("fighteffect3", "fight", Vector3.zero, Quaternion.identity);
		fight.ab41 = make("fightshot4r", null, true).AddComponent<ParticleSystem>();
		fight.ab42 = make("fightshot4l", null, true).AddComponent<ParticleSystem>();
		// Neither attack button gets a listener here. minifight receives the Button components
		// directly.
		fight.rightbtn = button("attack", fightlayout, true).GetComponent<Button>();
		fight.leftbtn = button("attackleft", fightlayout, true).GetComponent<Button>();
		// The wanderer is a child of gameoverlayout, which starts inactive, so its gameover script
		// runs only once that panel is shown.
		var wanderer = make("gameoverzombie", gameoverlayout, true);
		wanderer.transform.position = new Vector3(57, 0, -18);
		wanderer.AddComponent<gameover>();

		var sound = make("sounds", null, true);
		sound.AddComponent<AudioSource>();
		var speaker = sound.AddComponent<sounds>();
		// Every public AudioClip field of sounds gets a clip named after the field. The
		// AudioSource stub prints that name when it plays.
		foreach (var field in typeof(sounds).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(speaker, new AudioClip(field.Name));

		// interfacecontrol is added last, after every object it references exists. It still sits
		// on the object that was made first.
		var ic = first.AddComponent<interfacecontrol>();
		ic.START = START; ic.TOMENU = TOMENU; ic.PAUSE = PAUSE; ic.CONTINUE = CONTINUE; ic.MENUfromPAUSE = MENUfromPAUSE;
		ic.MENUfromSHOP = MENUfromSHOP; ic.SHOP = SHOP; ic.SETTINGS = SETTINGS; ic.UPGRADES = UPGRADES;
		// These are the Button components of the UPGRADES and MENUfromUPGRADES objects, not the
		// objects themselves.
		ic.UPGRADESfromMENUbtn = UPGRADES.GetComponent<Button>(); ic.MENUfromUPGRADESbtn = MENUfromUPGRADES.GetComponent<Button>();
		ic.camera1 = camera1; ic.camera2 = camera2; ic.camera3 = camera3; ic.canvas = canvas;
		ic.gameoverlayout = gameoverlayout; ic.pauselayout = pauselayout; ic.shoplayout = shoplayout; ic.upgradeslayout = upgradeslayout;
		ic.settingslayout = settingslayout; ic.CHARACTERS = CHARACTERS; ic.ABILITIES = ABILITIES; ic.minifight = fightlayout;
		ic.experience = levelbar.gameObject; ic.scoretxt = scoretxt; ic.moneytxt = moneytxt;
		// Both bonus texts start hidden under the game-over panel with their captions already set.
		ic.BONUStxt = text("BONUStxt", gameoverlayout, false, "BONUS").gameObject;
		ic.FIGHTBONUStxt = text("FIGHTBONUStxt", gameoverlayout, false, "FIGHT BONUS").gameObject;
		ic.abilities = gauges; ic.chs = chs;
		ic.SHOPanimator = shopanimator; ic.UPGRADESAnimator = upgradesanimator;
		button("blur", settingslayout, true, ic.blurtouch);
		button("sound", settingslayout, true, ic.audiochanged);
	}

	static GameObject make(string name, GameObject parent, bool active)
	{
		var o = new GameObject(name);
		// A null parent leaves the object at the root of the scene.
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject ui(string name, GameObject parent, bool active)
	{
		var o = make(name, parent, active);
		o.AddComponent<RectTransform>();
		return o;
	}

	static GameObject panel(string name, GameObject parent)
	{
		// Panels always start inactive and are recorded in panels for host.step and host.show.
		var o = ui(name, parent, false);
		panels.Add(o);
		return o;
	}

	/// <summary>
	/// With no click, the button gets no listener, so tapping it runs nothing unless a script adds
	/// one.
	/// </summary>
	static GameObject button(string name, GameObject parent, bool active, System.Action click = null)
	{
		var o = ui(name, parent, active);
		var b = o.AddComponent<Button>();
		if (click != null) b.onClick.AddListener(click);
		return o;
	}

	static Text text(string name, GameObject parent, bool active, string words = "")
	{
		var t = ui(name, parent, active).AddComponent<Text>();
		t.text = words;
		return t;
	}

	/// <summary>
	/// A new Image's fillAmount starts at 1, and the stub clamps it to 0..1.
	/// </summary>
	static Image image(string name, GameObject parent, bool active) { return ui(name, parent, active).AddComponent<Image>(); }

	static GameObject view(string name, bool active)
	{
		var o = make(name, null, active);
		o.AddComponent<Camera>();
		return o;
	}

	static GameObject prefab(string name, string tag, Vector3 position, Quaternion rotation)
	{
		// Engine.Prefab makes an object outside the scene. Every prefab gets fall, which host.show
		// groups under "world".
		var o = Engine.Prefab(name);
		o.tag = tag;
		o.transform.position = position;
		o.transform.rotation = rotation;
		o.AddComponent<fall>();
		return o;
	}

	static GameObject pickup(string name, string tag, Vector3 position)
	{
		var o = prefab(name, tag, position, Quaternion.identity);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>A moving group of coins in a row; each coin spins in its place in the group.</summary>
	static GameObject coins(string name, Vector3 position, int count)
	{
		// The group is untagged, so only its "pill" coins count as pickups. The coins move with
		// the group as its children.
		var group = prefab(name, "Untagged", position, Quaternion.identity);
		for (int i = 0; i < count; i++)
		{
			var coin = Engine.Prefab("coin");
			coin.tag = "pill";
			coin.transform.parent = group.transform;
			coin.transform.localPosition = new Vector3(0, 0, i * 3);
			coin.AddComponent<Collider>();
			coin.AddComponent<pill>();
		}
		return group;
	}
}

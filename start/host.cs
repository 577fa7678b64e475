// The start: the host's part that the Unity engine does for the game. It builds scene 0 (scene.cs), runs the engine's
// fixed steps, turns typed commands into the player's touches and raises the scene's animation events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class host
{
	static int throwclock, shootclock;
	static Dictionary<string, Vector2> swipes = new Dictionary<string, Vector2>
	{
		["left"] = new Vector2(-50, 0), ["right"] = new Vector2(50, 0), ["up"] = new Vector2(0, 50), ["down"] = new Vector2(0, -50)
	};

	public static void Main()
	{
		boot();
		string line;
		while ((line = Console.ReadLine()) != null) run(line);
	}

	/// <summary>Registers scene 0, builds it and runs its first step, as the engine does at launch.</summary>
	public static void boot()
	{
		SceneManager.sceneBuilders.Add(scene.build);
		scene.build();
		step();
	}

	/// <summary>One typed command: tap NAME, swipe left|right|up|down, wait S or show. A touch takes one step.</summary>
	public static void run(string line)
	{
		Console.WriteLine("> " + line);
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "tap") tap(words[1]);
		else if (words.Length == 2 && words[0] == "swipe" && swipes.ContainsKey(words[1]))
		{
			scene.touch.OnBeginDrag(new PointerEventData { delta = swipes[words[1]] });
			step();
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0)
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) step();
		else if (words.Length == 1 && words[0] == "show") show();
		else if (words.Length > 0) Console.WriteLine("unknown command: " + line);
	}

	static void tap(string name)
	{
		var buttons = Engine.objects.FindAll(o => o.name == name && o.GetComponent<Button>() != null);
		var shown = buttons.Find(o => o.activeInHierarchy);
		if (shown == null) Console.WriteLine(buttons.Count > 0 ? name + " is not on screen" : "unknown button: " + name);
		else
		{
			shown.GetComponent<Button>().onClick.Invoke();
			step();
		}
	}

	/// <summary>One engine step, then the events that the scene's animations raise.</summary>
	public static void step()
	{
		var built = scene.panels;
		Engine.Step();
		// A scene loaded at the end of the step starts at once, as the next frame shows it.
		if (scene.panels != built) Engine.Step();
		// The fighter's attack animation throws with either hand in turn, about once a second.
		if (playergo.fight && scene.enemy.gameObject.activeInHierarchy && ++throwclock % 50 == 0)
		{
			if (throwclock % 100 == 0) scene.enemy.fighter_left();
			else scene.enemy.fighter_right();
		}
		// Character 4's shot: the fire, the boom, then the arm comes down.
		shootclock = scene.armanimator.GetBool("shoot") ? shootclock + 1 : 0;
		if (shootclock == 15) scene.arm.shot();
		if (shootclock == 30) scene.arm.boommet();
		if (shootclock == 45) scene.arm.shootoff();
		// The panels' slide-out animations leave them off screen.
		if (scene.shopanimator.GetInteger("shop") == 2) scene.shoplayout.SetActive(false);
		if (scene.upgradesanimator.GetInteger("upgrades") == 2) scene.upgradeslayout.SetActive(false);
	}

	static void show()
	{
		var shown = Engine.objects.FindAll(o => o.activeInHierarchy);
		Console.WriteLine("panels: " + string.Join(" ", scene.panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
		Console.WriteLine("buttons: " + string.Join(" ", shown.Where(o => o.GetComponent<Button>() != null).Select(o => o.name)));
		foreach (var o in shown)
		{
			var text = o.GetComponent<Text>();
			if (text != null) Console.WriteLine(o.name + ": " + text.text);
			var image = o.GetComponent<Image>();
			if (image != null) Console.WriteLine(FormattableString.Invariant($"{o.name}: {image.fillAmount:0.00}"));
		}
		Console.WriteLine(FormattableString.Invariant($"start {playergo.start} gameover {playergo.gameover} fight {playergo.fight} score {playergo.score} money {playergo.money} lives {playergo.lives} hp {playergo.hp} level {playergo.level} xp {playergo.xp} character {characters.selectedcharecter} cell {control.playerposition} position {scene.player.transform.position}"));
		Console.WriteLine("power-ups:" + (playergo.MAGNETb ? " magnet" : "") + (playergo.MULTIPLIERb ? " multiplier" : "") + (playergo.MULTIPLIER2b ? " multiplier2" : ""));
		// The world that moves toward the player: where each block, coin and power-up is, and the span of the rest.
		var moving = shown.Where(o => o.GetComponent<fall>() != null).GroupBy(o => o.name);
		Console.WriteLine("world: " + string.Join(", ", moving.Select(g => FormattableString.Invariant($"{g.Key} x{g.Count()} z {g.Min(o => o.transform.position.z):0.0}..{g.Max(o => o.transform.position.z):0.0}"))));
		Console.WriteLine("ahead: " + string.Join(" ", shown.Where(o => o.tag == "block" || o.tag == "pill" || o.tag.StartsWith("powerup")).Select(o => o.tag + o.transform.position)));
	}
}

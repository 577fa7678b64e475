// One short test for each job of the game, through scene 0 and the start's commands.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class jobs
{
	[Fact]
	public void launch_loads_the_saved_progress_into_the_menu()
	{
		// Saved lines are key=value pairs; money and record show padded to five digits (7 gives
		// 00007), and the experience line pairs the saved xp with level 1's threshold of 62.
		game.start("money=7", "record=1234", "level=1", "xp=3", "magnetlevel=2", "ch3have=1", "soundsON_OFF=1");
		Assert.Equal("00007", game.text("moneytxt"));
		Assert.Equal("01234", game.text("scoretxt"));
		Assert.Equal("LEVEL 1(3/62)", game.text("experience"));
		Assert.Equal(2, powerups.magnetlevel);
		Assert.Equal(1, playergo.ch3have);
		Assert.True(game.find("ch1").activeSelf);
		Assert.True(game.find("menuthemeobj").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void a_run_scrolls_the_world_toward_the_player_and_counts_the_score()
	{
		game.start();
		// The score, speed and object counts after five seconds are exact, so any change to how
		// they grow with time moves these numbers.
		game.@do("wait 330", "tap START", "wait 5");
		Assert.False(game.find("camera1").activeSelf);
		Assert.NotEqual(Quaternion.identity, game.find("camera2").transform.rotation);
		Assert.True(game.find("playthemeobj").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(6, playergo.score);
		Assert.Equal("00006", game.text("scoretxt"));
		Assert.Equal(12.6f, playergo.speed, 3);
		var roads = Engine.objects.FindAll(o => o.name == "road");
		Assert.Equal(2, roads.Count);
		Assert.True(roads.Min(o => o.transform.position.z) < -25);
		Assert.InRange(Engine.objects.Count(o => o.name == "house1" || o.name == "house2"), 4, 6);
		Assert.Equal(2, Engine.objects.Count(o => o.name == "block" || o.name == "coins"));
	}

	[Fact]
	public void swipes_change_column_stop_at_the_edges_and_jump_back_to_the_middle_row()
	{
		game.start();
		game.@do("swipe left", "tap START", "swipe left", "swipe left");
		// Column middles are 2, 5 and 8 and one sideways swipe moves by 3, so from the middle
		// column the second left swipe is held at the edge and stays on 2.
		Assert.Equal(2, control.playerposition);
		game.@do("swipe right", "swipe right", "swipe right", "wait 1");
		Assert.Equal(8, control.playerposition);
		Assert.Equal(3.7f, scene.player.transform.position.x, 2);
		game.@do("swipe up");
		// Swiping up moves one row, to the middle plus one, and a second later the player drops
		// back to the middle row.
		Assert.Equal(9, control.playerposition);
		game.@do("wait 1");
		Assert.Equal(8, control.playerposition);
	}

	[Fact]
	public void a_touched_coin_is_collected_with_its_sound_and_spins_before()
	{
		game.start();
		game.@do("tap START");
		// blocks[13] holds a coin; at z -45 it is 5.5 units short of -50.5, where other placements
		// hit at once, which leaves it time to spin before it is taken.
		game.place(scene.player.blocks[13], 0, 1.5f, -45);
		var coin = game.find("coin").transform;
		game.@do("wait 0.1");
		Assert.NotEqual(Quaternion.identity.w, coin.rotation.w);
		var heard = game.heard("wait 1");
		Assert.Equal(1, playergo.money);
		Assert.Equal("00001", game.text("moneytxt"));
		Assert.Contains("sound s_pickuppill", heard);
		Assert.DoesNotContain(coin.gameObject, Engine.objects);
	}

	[Fact]
	public void a_block_costs_the_last_life_and_ends_the_run()
	{
		game.start();
		game.@do("tap START");
		// blocks[4] lands in the player's own cell; character 1 has a single life, so this one hit
		// ends the run.
		game.place(scene.player.blocks[4], 0, 1.5f, -50.5f);
		var heard = game.heard("wait 0.1");
		Assert.True(playergo.gameover);
		Assert.False(playergo.start);
		Assert.Contains("sound s_udar", heard);
	}

	[Fact]
	public void the_zombies_catch_up_and_the_fight_runs_until_the_enemy_falls()
	{
		game.start("level=1");
		game.crash();
		Assert.True(game.find("minifightlayout").activeSelf);
		game.@do("wait 2.2");
		Assert.True(game.find("fighter").activeSelf);
		Assert.True(game.find("fightch1").activeSelf);
		Assert.Equal(97, playergo.hp);
		// The bar shows hp over 100, so 97 hp fills it to 0.97.
		Assert.Equal(0.97f, game.fill("bar"), 3);
		scene.enemy.fighter_right();
		var thrown = Engine.objects.FindLast(o => o.name == "brain");
		scene.enemy.fighter_right();
		game.@do("wait 1");
		Assert.DoesNotContain(thrown, Engine.objects);
		game.@do("tap attack", "tap attack");
		// At level 1 the enemy has 10 health and character 1 hits for 2, so two taps leave 6 of
		// 10, and the three taps below bring it to 0 and end the fight.
		Assert.Equal(0.6f, game.fill("fbar"), 3);
		Assert.Equal("fight_1l", game.find("fightch1l").GetComponent<Animator>().state);
		game.@do("tap attack", "tap attack", "tap attack");
		Assert.False(playergo.fight);
		Assert.True(game.find("gameoverlayout").activeSelf);
	}

	[Fact]
	public void the_tally_pays_out_and_TOMENU_saves_the_record_and_reloads()
	{
		game.start("level=1");
		game.crash();
		game.@do("tap attack", "tap attack", "tap attack", "tap attack", "tap attack");
		Assert.Contains("sound s_podschet", game.heard("wait 4"));
		Assert.True(game.find("TOMENU").activeSelf);
		// The crash run's score is under 50, so it pays no coins; the 5 coins are the level 1
		// fight bonus, and they add one xp to the score's.
		Assert.Equal(5, playergo.money);
		Assert.Equal(playergo.score + 1, playergo.xp);
		var score = playergo.score;
		game.@do("tap TOMENU");
		Assert.Equal(score, PlayerPrefs.GetInt("record", 0));
		Assert.Equal(5, PlayerPrefs.GetInt("money", 0));
		Assert.True(game.find("START").activeSelf);
		// The literal prefix pads only a one-digit score to five digits, which the short crash run
		// gives.
		Assert.Equal("0000" + score, game.text("scoretxt"));
	}

	[Fact]
	public void pause_freezes_the_run_continue_resumes_and_menu_saves()
	{
		game.start();
		game.@do("tap START", "wait 1", "tap PAUSE");
		var camera = game.find("camera2").transform;
		var y = camera.position.y;
		var score = playergo.score;
		game.@do("wait 2");
		Assert.Equal(score, playergo.score);
		Assert.True(game.find("pauselayout").activeSelf);
		game.@do("tap CONTINUE");
		Assert.True(playergo.start);
		// Continue lowers the camera by 2 and pause lifts it back by the same 2, so its height
		// returns to the paused value.
		Assert.Equal(y - 2, camera.position.y, 3);
		game.@do("tap PAUSE");
		Assert.Equal(y, camera.position.y, 3);
		game.@do("tap MENUfromPAUSE");
		Assert.Equal(1, PlayerPrefs.GetInt("soundsON_OFF", -1));
		Assert.True(game.find("START").activeSelf);
		Assert.True(playergo.menu);
	}

	[Fact]
	public void the_shop_steps_through_the_characters_and_buys_with_enough_money()
	{
		game.start();
		playergo.money = 3000;
		game.@do("tap SHOP", "tap previous");
		// Previous on the first card stays there; the first character, free, shows a price of
		// 0000.
		Assert.Equal("0000", game.text("price"));
		game.@do("tap next", "wait 1");
		Assert.Equal("3000", game.text("price"));
		Assert.Equal(-150, game.find("card1").transform.localPosition.x, 0);
		Assert.Equal(0, game.find("card2").transform.localPosition.x, 0);
		game.@do("tap select");
		Assert.Equal(2, characters.selectedcharecter);
		// Buying takes the exact price, 3000 - 3000 = 0, and selects the character at once.
		Assert.Equal(0, playergo.money);
		game.@do("tap next", "tap next", "tap next");
		Assert.Equal("20000", game.text("price"));
		game.@do("tap select");
		Assert.Equal(0, playergo.ch4have);
		game.@do("tap previous", "tap previous", "tap previous", "tap select");
		Assert.Equal(1, characters.selectedcharecter);
		game.@do("tap MENUfromSHOP");
		// Returning to the menu saves what was bought in the shop; character 1 is selected again,
		// so its gauge shows.
		Assert.Equal(1, PlayerPrefs.GetInt("ch2have", 0));
		Assert.True(game.find("ability1").activeSelf);
	}

	[Fact]
	public void an_upgrade_rises_a_level_for_its_price_and_is_refused_without_the_money()
	{
		game.start();
		playergo.money = 100;
		game.@do("tap UPGRADES", "tap magnetplus");
		// The first magnet level costs 100, leaving 0; the button then shows the next price, 500.
		Assert.Equal(1, powerups.magnetlevel);
		Assert.Equal("500", game.text("magnetplus"));
		Assert.Equal(0, playergo.money);
		game.@do("tap magnetplus", "tap MENUfromUPGRADES");
		// The second tap is refused for want of 500, so the saved level stays 1.
		Assert.Equal(1, PlayerPrefs.GetInt("magnetlevel", 0));
		Assert.False(game.find("upgradeslayout").activeSelf);
	}

	[Fact]
	public void a_bought_magnet_is_picked_up_pulls_coins_in_and_runs_out()
	{
		game.start("magnetlevel=1");
		game.@do("tap START");
		game.place(scene.player.MAGNET, 0, 1.5f, -50.5f);
		Assert.Contains("sound s_powerup", game.heard("wait 0.1"));
		Assert.True(playergo.MAGNETb);
		game.place(scene.player.blocks[10], -3.7f, 1.5f, -39);
		game.@do("wait 2");
		// The coin placed in the left column is pulled in while the player stays in the middle
		// column.
		Assert.Equal(1, playergo.money);
		Assert.True(game.find("magnettimer").activeSelf);
		// Level 1 drains over 10 seconds, so after about 2.1 seconds the timer is near 1 - 2.1/10
		// = 0.79.
		Assert.InRange(game.fill("magnettimer"), 0.75f, 0.95f);
		game.@do("wait 10");
		Assert.False(playergo.MAGNETb);
	}

	[Fact]
	public void a_full_gauge_fires_character_2s_hands_which_clear_the_blocks_ahead()
	{
		game.start();
		playergo.money = 3000;
		game.@do("tap SHOP", "tap next", "tap select", "tap MENUfromSHOP", "tap START", "wait 3");
		var gauge = game.find("ability2").GetComponent<Image>();
		Assert.InRange(gauge.fillAmount, 0.06f, 0.14f);
		gauge.fillAmount = 1;
		// A block in the left column, ahead of the player at z 10, which the hands must clear.
		var block = game.place(scene.player.blocks[0], -3.7f, 0.5f, 10);
		game.@do("wait 0.02", "tap fire");
		Assert.True(game.find("abilityhand1").activeSelf);
		game.@do("wait 1");
		Assert.DoesNotContain(block, Engine.objects);
		Assert.InRange(gauge.fillAmount, 0f, 0.04f);
		Assert.Single(Engine.objects, o => o.name == "ultrabonus");
	}

	[Fact]
	public void the_sound_toggle_stops_and_restarts_the_menu_theme_and_the_effects()
	{
		game.start();
		var theme = game.find("menuthemeobj").GetComponent<AudioSource>();
		game.@do("tap SETTINGS", "tap sound");
		Assert.Equal(0, playergo.soundsON_OFF);
		Assert.False(theme.isPlaying);
		Assert.DoesNotContain("sound s_click", game.heard("tap blur", "tap SHOP"));
		Assert.False(game.find("settingslayout").activeSelf);
		game.@do("tap MENUfromSHOP", "tap SETTINGS", "tap sound");
		// The saved preference still holds 0 after sound is turned back on; the theme plays again
		// all the same.
		Assert.Equal(0, PlayerPrefs.GetInt("soundsON_OFF", -1));
		Assert.True(theme.isPlaying);
		Assert.Contains("sound s_click", game.heard("tap blur", "tap SHOP"));
	}
}

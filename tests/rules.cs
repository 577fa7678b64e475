// The rules that the jobs rest on, related cases together.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class rules
{
	[Fact]
	public void the_top_and_bottom_rows_are_edges_that_fall_back_to_the_middle_row_in_each_column()
	{
		game.start();
		game.@do("tap START", "swipe left");
		foreach (var middle in new[] { 2, 5, 8 })
		{
			if (middle != 2) game.@do("swipe right", "wait 0.5");
			game.@do("swipe up", "swipe up");
			// Two up swipes reach only the middle plus one: the top row is an edge, and a second
			// later the player falls back to the middle.
			Assert.Equal(middle + 1, control.playerposition);
			game.@do("wait 1");
			Assert.Equal(middle, control.playerposition);
			game.@do("swipe down", "swipe down");
			Assert.Equal(middle - 1, control.playerposition);
			game.@do("wait 1");
			Assert.Equal(middle, control.playerposition);
			Assert.Equal(1.5f, scene.player.transform.position.y, 1);
		}
	}

	[Fact]
	public void a_coin_is_worth_1_2_2_or_3_by_character_doubled_under_multiplier2_and_as_much_when_the_magnet_pulls_it()
	{
		game.start();
		game.@do("tap START");
		// Coin worth per character, 1 to 4; under MULTIPLIER2b it doubles, so character 4 then
		// gets 6.
		int[] worth = { 1, 2, 2, 3 };
		for (int character = 1; character <= 4; character++)
		{
			characters.selectedcharecter = character;
			foreach (var doubled in new[] { false, true })
			{
				playergo.MULTIPLIER2b = doubled;
				playergo.money = 0;
				// blocks[13] is a coin placed at the player's own z, -50.5, so a short wait takes
				// it.
				game.place(scene.player.blocks[13], 0, 1.5f, -50.5f);
				game.@do("wait 0.02");
				Assert.Equal(doubled ? 2 * worth[character - 1] : worth[character - 1], playergo.money);
			}
			playergo.MULTIPLIER2b = false;
			playergo.MAGNETb = true;
			playergo.money = 0;
			game.place(scene.player.blocks[10], -3.7f, 1.5f, -41);
			game.@do("wait 1");
			// A coin pulled from the left column by the magnet pays the plain worth, not more.
			Assert.Equal(worth[character - 1], playergo.money);
			playergo.MAGNETb = false;
		}
	}

	[Fact]
	public void characters_3_and_4_have_more_lives_and_a_hit_guards_the_player_for_1_2_seconds()
	{
		game.start();
		int[] lives = { 1, 1, 2, 3 };
		for (int character = 1; character <= 4; character++)
		{
			characters.selectedcharecter = character;
			game.@do("wait 0.02");
			// Lives follow the selected character even in the menu, after a short wait.
			Assert.Equal(lives[character - 1], playergo.lives);
		}
		characters.selectedcharecter = 3;
		game.@do("tap START");
		var block = game.place(scene.player.blocks[4], 0, 1.5f, -50.5f);
		game.@do("wait 0.02");
		Assert.Equal(1, playergo.lives);
		Assert.True(playergo.start);
		// Character 3 starts with 2 lives: the hit takes one, the run goes on and the block is
		// removed.
		Assert.DoesNotContain(block, Engine.objects);
		game.@do("tap PAUSE", "tap CONTINUE");
		Assert.Equal(1, playergo.lives);
		// A block reaching the player half a second after the hit passes through.
		game.place(scene.player.blocks[4], 0, 1.5f, -44);
		game.@do("wait 1");
		Assert.Equal(1, playergo.lives);
		game.@do("wait 0.3");
		game.place(scene.player.blocks[4], 0, 1.5f, -50.5f);
		game.@do("wait 0.02");
		// This block arrives about 1.3 seconds after the first hit, past the 1.2-second guard, so
		// with 1 life left it ends the run.
		Assert.True(playergo.gameover);
	}

	[Fact]
	public void each_tap_hits_for_2_3_4_or_5_by_character_and_the_fight_ends_with_the_enemy_health()
	{
		game.start("level=2");
		game.crash();
		float health = 20;
		for (int character = 1; character <= 4; character++)
		{
			characters.selectedcharecter = character;
			game.@do("tap attack");
			health -= character + 1;
			// Damage is character + 1 and level 2's enemy has 20 health: hits of 2, 3, 4 and 5
			// take 14, so the bar ends at 6/20 = 0.3.
			Assert.Equal(health / 20, game.fill("fbar"), 3);
		}
		Assert.Single(Engine.objects, o => o.name == "fighteffect2");
		Assert.True(game.find("fightshot4l").GetComponent<ParticleSystem>().isPlaying);
		game.@do("tap attack");
		// Character 4's next hit of 5 leaves 1 health, so the fight goes on until one more tap.
		Assert.True(playergo.fight);
		game.@do("tap attack");
		Assert.False(playergo.fight);
	}

	[Fact]
	public void the_tally_pays_score_over_50_times_level_then_level_x_5_with_an_xp_every_third_only_for_a_won_fight()
	{
		game.start("level=1");
		game.crash();
		playergo.score = 120;
		// The score is set after the crash; five taps of 2 beat level 1's 10 health and the wait
		// covers the tally.
		game.@do("tap attack", "tap attack", "tap attack", "tap attack", "tap attack", "wait 6");
		// 120 xp: level 1's threshold of 62 raises it to 2 with 58 left, and the fight bonus's 5 coins add one at 3.
		Assert.Equal(2, playergo.level);
		Assert.Equal(59, playergo.xp);
		// The score pays 120 / (50 x 1) = 2 coins and the won fight 1 x 5.
		Assert.Equal(2 + 5, playergo.money);

		game.start("level=1");
		game.crash();
		playergo.score = 0;
		playergo.hp = 3;
		// With 3 hp the player falls within the wait, so the fight is lost.
		game.@do("wait 3");
		Assert.False(playergo.fight);
		game.@do("wait 6");
		// A lost fight pays nothing: a score of 0 gives 0 coins and no bonus is shown.
		Assert.Equal(0, playergo.money);
		Assert.False(game.find("FIGHTBONUStxt").activeSelf);
		Assert.True(game.find("TOMENU").activeSelf);
	}

	[Fact]
	public void xp_thresholds_grow_by_a_quarter_and_each_reached_one_raises_the_level()
	{
		game.start();
		// Each threshold is the last times 1.25, rounded down: 50 x 1.25 = 62.5 gives 62, 62 gives
		// 77, 77 gives 96.
		foreach (var (level, threshold) in new[] { (0, 50), (1, 62), (2, 77), (3, 96) })
		{
			// Reaching a threshold exactly leaves 0 xp, so each new level's line starts at 0.
			Assert.Equal("LEVEL " + level + "(0/" + threshold + ")", game.text("experience"));
			playergo.xp = threshold - 1;
			game.@do("wait 0.02");
			Assert.Equal(level, playergo.level);
			playergo.xp = threshold;
			game.@do("wait 0.02");
			Assert.Equal(level + 1, playergo.level);
		}
	}

	[Fact]
	public void characters_cost_3000_10000_and_20000_once_and_owned_ones_are_chosen_free()
	{
		game.start();
		playergo.money = 32999;
		game.@do("tap SHOP", "tap next", "tap select", "tap next", "tap select");
		// 32999 - 3000 - 10000 = 19999, short of character 4's 20000.
		Assert.Equal(19999, playergo.money);
		Assert.Equal(3, characters.selectedcharecter);
		game.@do("tap next", "tap select");
		Assert.Equal(0, playergo.ch4have);
		Assert.Equal(3, characters.selectedcharecter);
		game.@do("tap previous", "tap previous", "tap select");
		Assert.Equal(2, characters.selectedcharecter);
		// Character 2 is owned, so choosing it again costs nothing.
		Assert.Equal(19999, playergo.money);
		game.@do("tap MENUfromSHOP", "tap START", "tap PAUSE", "tap MENUfromPAUSE");
		Assert.Equal(2, characters.selectedcharecter);
	}

	[Fact]
	public void each_upgrade_costs_100_500_1500_5000_then_10000_shows_MAX_and_is_saved_at_once()
	{
		game.start();
		// Each upgrade costs 100 + 500 + 1500 + 5000 + 10000 = 17100 for five levels; three
		// upgrades leave 99.
		playergo.money = 3 * 17100 + 99;
		game.@do("tap UPGRADES");
		foreach (var upgrade in new[] { "magnetplus", "multiplierplus", "multiplier2plus" })
			foreach (var label in new[] { "500", "1500", "5000", "10000", "MAX", "MAX" })
			{
				game.@do("tap " + upgrade);
				// The label names the next price; after the fifth level it shows MAX and the sixth
				// tap buys nothing.
				Assert.Equal(label, game.text(upgrade));
			}
		Assert.Equal(99, playergo.money);
		// The program ends on the upgrades screen and starts again.
		game.restart();
		// The levels come back after the restart although the upgrades screen was never left, so
		// each purchase is saved when it is made.
		Assert.Equal(5, powerups.magnetlevel);
		Assert.Equal(5, powerups.multiplier2level);
		Assert.Equal("MAX", game.text("multiplierplus"));
		Assert.Equal("00099", game.text("moneytxt"));
	}

	[Fact]
	public void a_power_up_is_picked_up_only_once_bought_and_drains_over_level_x_10_seconds()
	{
		game.start("multiplierlevel=2");
		game.@do("tap START");
		var magnet = game.place(scene.player.MAGNET, 0, 1.5f, -50.5f);
		game.place(scene.player.MULTIPLIER, 0, 1.5f, -50.5f);
		game.@do("wait 0.1");
		Assert.False(playergo.MAGNETb);
		// magnetlevel is 0 here, so the magnet is neither taken nor removed, while the multiplier
		// at level 2 is taken.
		Assert.Contains(magnet, Engine.objects);
		Assert.True(playergo.MULTIPLIERb);
		var score = playergo.score;
		game.@do("wait 0.82");
		Assert.Equal(score + 2, playergo.score);
		var fill = game.fill("multipliertimer");
		game.@do("wait 5");
		// Level 2 drains over 20 seconds, so 5 seconds take 5/20 = 0.25 off the fill.
		Assert.Equal(fill - 5f / 20, game.fill("multipliertimer"), 3);
	}

	[Fact]
	public void character_4_clears_only_between_z_minus_140_and_15_character_3_all_below_15_and_character_1_none()
	{
		game.start();
		characters.selectedcharecter = 4;
		game.@do("tap START");
		game.find("ability4").GetComponent<Image>().fillAmount = 1;
		var blocks = scene.player.blocks;
		GameObject near = game.place(blocks[0], -3.7f, 0.5f, 8), far = game.place(blocks[0], -3.7f, 0.5f, 60), behind = game.place(blocks[0], -3.7f, 0.5f, -130);
		game.@do("wait 0.02", "tap fire", "wait 0.6");
		Assert.True(game.find("armfire").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(game.find("boom").activeSelf);
		game.@do("wait 1.4");
		Assert.False(scene.armanimator.GetBool("shoot"));
		Assert.DoesNotContain(near, Engine.objects);
		// The block at z 60 lies beyond 15 and stays.
		Assert.Contains(far, Engine.objects);
		Assert.Contains(behind, Engine.objects);
		Assert.Single(Engine.objects, o => o.name == "ultrabonus");

		game.start();
		characters.selectedcharecter = 3;
		game.@do("tap START");
		game.find("ability3").GetComponent<Image>().fillAmount = 1;
		behind = game.place(blocks[0], -3.7f, 0.5f, -130);
		game.@do("wait 0.02", "tap fire", "wait 0.1");
		Assert.DoesNotContain(behind, Engine.objects);
		Assert.Contains(Engine.objects, o => o.name == "laser");
		// A second firing runs one laser loop, not the first one's too.
		game.@do("wait 6");
		game.find("ability3").GetComponent<Image>().fillAmount = 1;
		game.@do("wait 0.02", "tap fire", "wait 0.1");
		// Six is the count from one loop 0.1 seconds in; a second loop still running would add
		// more.
		Assert.Equal(6, Engine.objects.FindAll(o => o.name == "laser").Count);

		game.start();
		game.@do("tap START");
		game.find("ability1").GetComponent<Image>().fillAmount = 1;
		near = game.place(blocks[0], -3.7f, 0.5f, 8);
		game.@do("wait 0.02", "tap fire", "wait 2");
		Assert.Contains(near, Engine.objects);
	}

	[Fact]
	public void with_the_sound_off_a_run_is_silent_and_its_sound_events_are_dropped_not_kept()
	{
		game.start("soundsON_OFF=0");
		Assert.DoesNotContain("sound", game.heard("tap START", "wait 1"));
		sounds.pillsoundb = true;
		game.@do("wait 0.02");
		playergo.soundsON_OFF = 1;
		// The pickup sound raised while sound was off is dropped, so switching sound on does not
		// play it late.
		Assert.DoesNotContain("s_pickuppill", game.heard("wait 0.02"));
	}
}

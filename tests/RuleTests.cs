using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void Every_round_loads_and_the_games_own_solver_spells_its_words_in_their_listed_order()
	{
		Play.NewGame();
		gameMenu m = Scene.Menu;
		string[] first = Scene.Game.input_data.matchingData[0].Split(',');
		Scene.Click("PlayBtn_click");
		// Read before any Run, so this checks the first word of the first round against tiles 1, 3
		// and 2 in that order.
		Assert.Equal(first[0], string.Concat(new[] { 1, 3, 2 }.Select(t => Scene.Tile(t).character1)));

		// round is the zero-based index into matchingData and Round_num; it grows by one for each
		// of the five rounds of every level of every block.
		int round = 0;
		for (int b = 0; b < m.title_name.Length; b++)
			for (int l = 0; l < m.level_name[b].Length; l++)
				for (int n = 1; n <= 5; n++, round++)
				{
					m.levflag[0] = true;
					m.current_blockindex = b;
					m.current_level = l;
					m.current_levelNum = n;
					m.Round_num = round;
					Scene.Click("PlayBtn_click");
					Scene.Run(0.1f);
					// linkedString is private, so it is read by reflection. Row 0 holds one
					// solution: column k is a comma list of zero-based tile indices for word k,
					// and the +1 matches the numbering that Scene.Tile takes.
					string[,] chain = Play.Field<string[,]>("linkedString");
					string[] words = Scene.Game.input_data.matchingData[round].Split(',');
					// The message gives the round number counted from 1.
					Assert.True(chain.GetLength(0) > 0, "round " + (round + 1) + " has no solution");
					for (int k = 0; k < words.Length; k++)
						Assert.Equal(words[k], string.Concat(chain[0, k].Split(',').Select(t => Scene.Tile(int.Parse(t) + 1).character1)));
				}
		// 40 rounds at five per level means eight levels across all blocks.
		Assert.Equal(40, round);
		Assert.Empty(Engine.exceptions);
	}

	[Theory]
	[InlineData(0, 4, "Perfect!")]
	[InlineData(1, 3, "Great!")]
	[InlineData(4, 2, "Good!")]
	[InlineData(5, 1, "Clear!")]
	public void Stars_come_from_the_moves_against_the_words_and_the_tiles(int wrong, int stars, string title)
	{
		// Pets 2: two words on six tiles.
		Play.Round(0, 0, 2);
		// Each swipe of tiles 2, 4, 3 is a wrong move. With the two right swipes, the moves are
		// wrong + 2: 0 wrong gives 4 stars, 1 gives 3, 4 gives 2 and 5 gives 1.
		for (int i = 0; i < wrong; i++) Play.Swipe(2, 4, 3);
		Play.Swipe(2, 4, 6);
		Play.Swipe(1, 3, 5);
		// Index [0][0][1] is block 0, level 0, round 2.
		Assert.Equal(stars, Scene.Menu.starflag[0][0][1]);
		Assert.Equal(title, Play.Text("Dlg_title"));
	}

	[Fact]
	public void The_best_stars_are_kept_capped_at_three_and_the_last_moves_are_shown_next_time()
	{
		Play.Round(0, 0, 3);
		Play.Swipe(1, 2, 3, 4);
		Assert.Equal(3, Scene.Menu.star_value[0][0][2]);
		Play.Click("Dlg_reset");
		Scene.Run(1);
		for (int i = 0; i < 4; i++) Play.Swipe(1, 2, 3);
		Play.Swipe(1, 2, 3, 4);
		// The replay took five moves and earned 1 star, yet star_value keeps the earlier 3.
		// pretimes and the preview label show this last attempt.
		Assert.Equal(1, Scene.Menu.starflag[0][0][2]);
		Assert.Equal(3, Scene.Menu.star_value[0][0][2]);
		Assert.Equal(5, Scene.Menu.pretimes[0][0][2]);
		Assert.Equal("1", Play.Text("PreviewRecord_count_lbl"));
	}

	[Fact]
	public void Pinned_tiles_hold_hidden_tiles_turn_into_their_letter_and_the_last_food_level_falls_upward()
	{
		// Pets 4, "cat,bat":  b . t  over  c a* t
		Play.Round(0, 0, 4);
		// Tile 3 is pinned, so its height must hold after the tile under it is cleared. Tile 1
		// must drop to the height tile 2 had.
		Vector3 pin = Play.At(3);
		float low = Play.At(2).y;
		Play.Swipe(2, 3, 5);
		Assert.Equal("board: tiles1=b tiles3=a tiles4=t", Play.Board);
		Assert.Equal(pin.y, Play.At(3).y, 1);
		Assert.Equal(low, Play.At(1).y, 1);
		Play.Swipe(1, 3, 4);
		Assert.Equal("board: tiles3=a", Play.Board);

		// Farm 4, "hog,dog":  d . g  over  h o? g
		Play.Round(0, 1, 4);
		// Pointer events are sent by hand so the label can be read in the middle of the swipe,
		// while the hidden tile still shows as "?".
		Scene.Tile(2).OnPointerDown(null);
		Scene.Tile(3).OnPointerEnter(null);
		Assert.Equal("H?", Play.Text("MatchingLabel"));
		Scene.Tile(5).OnPointerEnter(null);
		Scene.Tile(2).OnPointerUp(null);
		Scene.Run(1);
		// Once the swipe passes over the hidden tile, its child image takes the letter sprite
		// named C_O.
		Assert.Equal("C_O", Scene.Tile(3).transform.GetChild(0).GetComponent<Image>().sprite.name);
		Play.Swipe(1, 3, 4);
		Assert.True(Scene.Menu.endflag[0][1][3]);

		// Sweets 2, "jam,pie":  j a m  over  p i e
		Play.Round(1, 4, 2);
		// In this food level, clearing the bottom row moves tiles 2 and 6 up to the top row's
		// height, not down.
		float top = Play.At(1).y;
		Play.Swipe(1, 3, 5);
		Assert.Equal(top, Play.At(2).y, 1);
		Assert.Equal(top, Play.At(6).y, 1);
	}

	[Fact]
	public void Hints_need_25_coins_are_free_on_an_ended_round_and_all_given_show_the_solution_button()
	{
		Play.Round(0, 0, 3);
		// 20 coins is below the 25-coin cost, so the offer to get more opens and no hint appears.
		Scene.Menu.Money = 20;
		Play.Click("Hint_find");
		Assert.True(Scene.Menu.GetMore.activeSelf);
		Assert.Null(GameObject.Find("Hint1"));

		Scene.Menu.Money = 30;
		// An ended round makes hints free: four hints leave Money at 30. The fourth shows the
		// solution button and removes playfind_btn.
		Scene.Menu.endflag[0][0][2] = true;
		for (int i = 0; i < 4; i++) Play.Click("Hint_find");
		Assert.Equal(30, Scene.Menu.Money);
		Assert.NotNull(GameObject.Find("Hint4"));
		Assert.True(Scene.Game.solution_btnObj.activeSelf);
		Assert.Null(GameObject.Find("playfind_btn"));
	}

	[Fact]
	public void Clearing_every_regular_level_of_a_block_announces_its_hidden_theme_until_the_player_reaches_it()
	{
		// Farm 5, "kid,ram": the last regular level of Animals.
		Play.Round(0, 1, 5);
		gameMenu m = Scene.Menu;
		// All five rounds of level 0 and the first four of level 1 are marked ended, so clearing
		// Farm 5 finishes every regular level of the block.
		for (int l = 0; l < 2; l++)
			for (int r = 0; r < 5; r++)
				m.endflag[0][l][r] = l == 0 || r < 4;
		Assert.False(m.hiddentheme_open(0));
		Play.Swipe(2, 4, 6);
		Play.Swipe(1, 3, 5);
		Assert.True(m.hiddentheme_open(0));
		Assert.Equal("You've unlocked the hidden\ntheme in Animals pack!", Play.Text("HiddenView_content"));
		Assert.Equal("Dlg8", Play.State("Dlg_background"));

		Play.Click("Dlg_next");
		Assert.Equal("LevelPanelGoin1", Play.State("LevelEndPanel"));
		Play.Click("PlayReturnBtn_click");
		Play.Click("PlayBtn_click");
		Play.Click("Next_Help_Click");
		Assert.Equal("Wild-1", Play.Text("Play_title"));
		Assert.True(m.PlayHiddenBtn.activeSelf);
		Assert.True(m.hiddenflag[0]);
	}

	[Fact]
	public void The_last_level_of_a_block_sets_off_fireworks_that_gameMenu_clears_after_four_seconds()
	{
		// Wild 5, "boar,wolf"
		Play.Round(0, 2, 5);
		Play.Swipe(2, 4, 6, 8);
		Play.Swipe(1, 3, 5, 7);
		Play.Click("Dlg_next");
		Transform panel = Scene.Menu.LevelEndPanel.transform;
		Assert.Equal("+40", Play.Text("GetThemeBtn_Text"));
		Assert.Equal("LevelPanelGoin3", Play.State("LevelEndPanel"));
		Assert.NotNull(panel.Find("fire_particle"));
		// The 1-second pause in Play.Click plus 3.5 seconds makes 4.5, past the four seconds after
		// which the fireworks are removed.
		Scene.Run(3.5f);
		Assert.Null(panel.Find("fire_particle"));
		Assert.False(Scene.Menu.fireworkflag);
	}

	[Fact]
	public void Replaying_the_last_round_of_a_level_goes_back_to_the_menu_instead_of_the_level_end()
	{
		Play.Round(0, 0, 5);
		// Marking round 5 as ended makes this play a replay.
		Scene.Menu.endflag[0][0][4] = true;
		Play.Click("ResetBtn_Click");
		Play.Swipe(2, 4, 5);
		Play.Swipe(1, 3, 6);
		Play.Click("Dlg_next");
		Assert.False(Scene.Menu.LevelEndPanel.activeSelf);
		Assert.True(Scene.Menu.MenuPanel.activeSelf);
	}

	[Fact]
	public void Play_from_the_menu_while_the_solution_runs_goes_on_with_the_same_round()
	{
		Play.Round(0, 0, 2);
		Play.Click("solutionShow");
		Play.Click("PlayReturnBtn_click");
		Play.Click("PlayBtn_click");
		Assert.Equal(2, Scene.Menu.current_levelNum);
		// Round_num counts from 0, so 1 is still Pets 2.
		Assert.Equal(1, Scene.Menu.Round_num);
		Assert.Equal("Pets-2", Play.Text("Play_title"));
	}

	[Fact]
	public void Quests_six_and_nine_are_met_by_a_friend_and_by_getting_stuck_and_complete_when_the_help_panel_closes()
	{
		Play.Round(0, 0, 3);
		gameMenu m = Scene.Menu;
		// 1000 fingers meets quest 39 but not quests 6 and 9. Those two wait for the friend and
		// stuck flags below.
		m.fingers = 1000;
		Assert.False(m.Quest_flag(6));
		Assert.False(m.Quest_flag(9));
		Assert.True(m.Quest_flag(39));
		m.fingers = 0;
		m.friendflag = true;
		m.stuckflag = true;
		Play.Click("Next_Help_Click");
		Play.Click("Help_exit");
		Assert.Equal(2, m.Quest_state[6]);
		Assert.Equal(2, m.Quest_state[9]);
		Assert.Equal(0, m.Quest_state[0]);
	}

	[Fact]
	public void The_firework_curve_is_the_parabola_through_its_three_points()
	{
		Play.NewGame();
		// y = 2 (x - 1)^2 + 3
		Vector3 curve = Scene.Menu.firecurve(new Vector2(0, 5), new Vector2(1, 3), new Vector2(3, 11));
		Assert.Equal(2f, curve.x, 4);
		Assert.Equal(1f, curve.y, 4);
		Assert.Equal(3f, curve.z, 4);
	}

	[Fact]
	public void Pages_turn_one_at_a_time_only_past_a_sixth_of_a_page_and_stop_at_the_ends()
	{
		Play.NewGame();
		ScrollPage themes = GameObject.Find("ScrollPage").GetComponent<ScrollPage>();
		// A 60-unit drag is too short to turn the page, and a drag back from page 0 stays there.
		// Five drags of 100 stop at index 3, the last page.
		Scene.Drag("ScrollPage", -60);
		Assert.Equal(0, themes._pageIndex);
		Scene.Drag("ScrollPage", 100);
		Assert.Equal(0, themes._pageIndex);
		for (int i = 0; i < 5; i++) Scene.Drag("ScrollPage", -100);
		Assert.Equal(3, themes._pageIndex);
		Assert.Equal("page_num1", GameObject.Find("Point4").GetComponent<Image>().sprite.name);

		Play.Click("PlayBtn_click");
		for (int i = 0; i < 6; i++) Scene.Drag("ScrollPage1", -100);
		Assert.Equal("5 / 5", Play.Text("ExtraPageview"));
	}
}

/*
 * Drives the word game through its scene the way a player would. Each fact starts from
 * Play.NewGame or Play.Round, then clicks buttons, swipes tiles and runs frames, and asserts on
 * label texts, the board line, animation states, saved flags and counters. Tiles are referred to
 * by number, and the constants name the letters of the second Pets round so that its swipes read
 * as words. The helpers Particles, Lit and Sprite read state off the tiles and the dialog for
 * these assertions.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job in shared/JOBS.md, through the example's scene.</summary>
public class JobTests
{
	// Round 2 of Pets, "dog,pup", bonus "god":  tiles1=p  tiles3=u  tiles5=p
	//                                           tiles2=d  tiles4=o  tiles6=g
	const int P1 = 1, D2 = 2, U3 = 3, O4 = 4, P5 = 5, G6 = 6;

	[Fact]
	public void Load_sets_up_a_new_game_and_reads_the_level_data()
	{
		Play.NewGame();
		Assert.Equal(100, Scene.Menu.Money);
		Assert.Equal(1, Scene.Menu.current_levelNum);
		inputData_class data = Scene.Game.input_data;
		Assert.Equal(40, data.levelData.Count);
		Assert.Equal(40, data.matchingData.Count);
		Assert.Equal(40, data.arrange_data.Count);
		Assert.Equal(40, data.extra_words.Length);
		// The bonus word god at index 1 matches the one the layout comment gives for round 2 of
		// Pets.
		Assert.Equal(new[] { "god" }, data.extra_words[1]);
		Assert.Equal("HELP", Play.Text("Next_Help_txt"));
	}

	[Fact]
	public void Play_starts_the_round_with_its_board_slots_and_titles()
	{
		Play.NewGame();
		Play.Click("PlayBtn_click");
		Assert.False(Scene.Menu.MenuPanel.activeSelf);
		// The first round's board holds c, t, a in tiles 1 to 3, so swiping 1, 3, 2 spells CAT;
		// later facts depend on this.
		Assert.Equal("board: tiles1=c tiles2=t tiles3=a", Play.Board);
		Assert.Equal(3, Scene.Game.Guessing_Pan.transform.childCount);
		Assert.Equal("Pets-1", Play.Text("Play_title"));
		Assert.Equal("Animals-Pets-Level 1", Play.Text("levelbackimg_text"));
		Assert.Equal("100", Play.Text("DollarLabel"));
		Assert.Equal("HELP", Play.Text("Next_Help_txt"));
		Assert.False(Scene.Menu.PlayHiddenBtn.activeSelf);
	}

	[Fact]
	public void Swipe_joins_only_neighbouring_tiles_and_drops_the_last_on_the_way_back()
	{
		Play.Round(0, 0, 2);
		Scene.Tile(D2).OnPointerDown(null);
		// D2 is the lower tile of the first column and P5 the upper tile of the third, so they are
		// not neighbours and the label stays "D".
		Scene.Tile(P5).OnPointerEnter(null);
		Assert.Equal("D", Play.Text("MatchingLabel"));
		Scene.Tile(O4).OnPointerEnter(null);
		Scene.Tile(G6).OnPointerEnter(null);
		Assert.Equal("DOG", Play.Text("MatchingLabel"));
		// Going back onto O4, the tile before the last, removes G and leaves "DO".
		Scene.Tile(O4).OnPointerEnter(null);
		Assert.Equal("DO", Play.Text("MatchingLabel"));
	}

	[Fact]
	public void A_wrong_word_counts_a_move_and_a_word_found_fills_its_slots_and_drops_the_tiles_above()
	{
		Play.Round(0, 0, 2);
		// DOU is not a word: the move counter goes to 1 and the hint panel's animation plays.
		Scene.Swipe(D2, O4, U3);
		Assert.Equal(1, Play.Field<int>("Mouse_Press_num"));
		Assert.True(Scene.Game.Hint_Pan.GetComponent<Animation>().isPlaying);
		Scene.Run(1);

		// D2 is the bottom of its column; once DOG is taken, the p of tile 1 falls into that
		// place, so its y equals this value to one decimal place.
		float bottom = Play.At(D2).y;
		Play.Swipe(D2, O4, G6);
		Assert.Equal("board: tiles1=p tiles3=u tiles5=p", Play.Board);
		Assert.Equal(bottom, Play.At(P1).y, 1);
		Assert.NotNull(GameObject.Find("GuessWord1"));
		Assert.NotNull(GameObject.Find("GuessWord3"));
		// DOG fills only the first slots, and no GuessWord4 exists while pup is still unfound.
		Assert.Null(GameObject.Find("GuessWord4"));
	}

	[Fact]
	public void A_cleared_round_records_its_stars_and_opens_the_result_dialog_once_the_praise_has_risen()
	{
		Play.Round(0, 0, 5);
		// Marking the first four rounds of the level as ended makes round 5 the one that closes
		// the level.
		for (int i = 0; i < 4; i++) Scene.Menu.endflag[0][0][i] = true;
		Play.Swipe(2, 4, 5);
		Scene.Swipe(1, 3, 6);
		Assert.NotNull(GameObject.Find("marksVal"));
		Assert.False(Scene.Game.Dlg_panel.activeSelf);
		Scene.Run(1);

		gameMenu m = Scene.Menu;
		Assert.Equal(4, m.starflag[0][0][4]);
		Assert.True(m.endflag[0][0][4]);
		Assert.Equal(3, m.star_value[0][0][4]);
		Assert.Equal(2, m.pretimes[0][0][4]);
		Assert.Equal("1/223", Play.Text("cup_txt"));
		Assert.Null(GameObject.Find("marksVal"));
		Assert.Equal("Perfect!", Play.Text("Dlg_title"));
		// Four dialog stars, state Dlg4 and starflag 4 all describe the same result.
		for (int i = 1; i <= 4; i++) Assert.NotNull(GameObject.Find("DLGstar" + i));
		Assert.Equal("Dlg4", Play.State("Dlg_background"));
		Assert.Equal("star_sfx3", GameObject.Find("star_sound").GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void The_result_dialogs_star_particles_run_once_it_has_slid_in_and_go_with_it()
	{
		Play.Round(0, 0, 3);
		// One four-tile word clears round 3, which lets the next facts reach the result dialog
		// with a single swipe.
		Scene.Swipe(1, 2, 3, 4);
		Scene.Run(0.6f);
		Transform dialog = GameObject.Find("Dlg_background").transform;
		Assert.True(Particles(dialog) > 0);
		Scene.Click("Dlg_next");
		Scene.Run(0.1f);
		Assert.Equal(0, Particles(dialog));
	}

	/// <summary>
	/// Counts only the dialog's direct children named star_particle; particles nested any deeper
	/// are not counted.
	/// </summary>
	static int Particles(Transform dialog)
	{
		int n = 0;
		for (int i = 0; i < dialog.childCount; i++) n += dialog.GetChild(i).name == "star_particle" ? 1 : 0;
		return n;
	}

	[Fact]
	public void The_result_dialog_replays_goes_back_or_moves_on_after_sliding_out()
	{
		Play.Round(0, 0, 3);
		Play.Swipe(1, 2, 3, 4);
		Scene.Click("Dlg_reset");
		// Replaying first plays the slide-out state; the round only comes back after the two
		// seconds that follow.
		Assert.Equal("Dlg_down4", Play.State("Dlg_background"));
		Scene.Run(2);
		Assert.Equal("board: tiles1=f tiles2=i tiles3=s tiles4=h", Play.Board);
		Assert.False(Scene.Game.Dlg_panel.activeSelf);
		// The label reads NEXT instead of HELP because round 3 is already ended, even though it is
		// being replayed.
		Assert.Equal("NEXT", Play.Text("Next_Help_txt"));
		Assert.NotNull(GameObject.Find("StarMark4"));

		Play.Swipe(1, 2, 3, 4);
		Play.Click("Dlg_level");
		Assert.True(Scene.Menu.MenuPanel.activeSelf);
		Assert.False(Scene.Menu.PlayProcess.activeSelf);

		Play.Click("PlayBtn_click");
		Play.Swipe(1, 2, 3, 4);
		Play.Click("Dlg_next");
		// Clearing round 3 again and choosing next moves on to round 4.
		Assert.Equal("Pets-4", Play.Text("Play_title"));
	}

	[Fact]
	public void Clearing_a_level_shows_the_level_end_panel_with_the_next_level_it_unlocked()
	{
		Play.Round(0, 0, 5);
		for (int i = 0; i < 4; i++) Scene.Menu.endflag[0][0][i] = true;
		Play.Swipe(2, 4, 5);
		Play.Swipe(1, 3, 6);
		Play.Click("Dlg_next");
		Assert.True(Scene.Menu.LevelEndPanel.activeSelf);
		Assert.Equal("Pets Clear!", Play.Text("LevelEndTitle"));
		// The level end panel holds its own texts and its slide-in state, and plays the gameover
		// clip.
		Assert.Equal("100", Play.Text("LevelEndplaycup_txt1"));
		Assert.Equal("+30", Play.Text("GetThemeBtn_Text"));
		Assert.Equal("You'v unlocked\na Farm Package!", Play.Text("AwesomeText"));
		Assert.Equal("LevelPanelGoin4", Play.State("LevelEndPanel"));
		Assert.Equal("gameover", GameObject.Find("level_end_sound").GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void A_hint_costs_25_coins_and_shows_the_next_letter_in_hint_order()
	{
		Play.Round(0, 0, 2);
		Play.Click("Hint_find");
		// One hint costs 25 of the 100 coins a new game starts with.
		Assert.Equal("75", Play.Text("DollarLabel"));
		Assert.Equal("C_D", GameObject.Find("Hint1").transform.GetChild(0).GetComponent<Image>().sprite.name);
		Play.Click("Hint_find");
		Assert.Equal("C_P", GameObject.Find("Hint4").transform.GetChild(0).GetComponent<Image>().sprite.name);
		// hintflag[1] holds one entry for each of the six letters of dog and pup; the two hints
		// show D, then P from the fourth slot.
		Assert.Equal(new[] { true, true, false, false, false, false }, Scene.Menu.hintflag[1]);
	}

	[Fact]
	public void The_solution_resets_the_board_and_lights_each_words_tiles_in_turn()
	{
		Play.Round(0, 0, 2);
		Play.Swipe(D2, O4, G6);
		Play.Click("solutionShow");
		// The solution puts back all six tiles, including the three that DOG had removed.
		Assert.Equal("board: tiles1=p tiles2=d tiles3=u tiles4=o tiles5=p tiles6=g", Play.Board);
		Assert.True(Scene.Game.solutionObj.GetComponent<Animation>().isPlaying);
		Scene.Run(2);
		// A tile counts as lit when its second child is active (see Lit); after two seconds only
		// DOG's tiles are lit, and tile 1, the p of pup, is not.
		Assert.True(Lit(D2) && Lit(O4) && Lit(G6));
		Assert.False(Lit(P1));

		Play.Swipe(D2, O4, G6);
		Scene.Run(2);
		// Once DOG is found again, the next two seconds light pup's tiles instead.
		Assert.True(Lit(P1) && Lit(U3) && Lit(P5));
	}

	/// <summary>
	/// Reads child index 1, so this needs a tile to have at least two children.
	/// </summary>
	static bool Lit(int tile) { return Scene.Tile(tile).transform.GetChild(1).gameObject.activeSelf; }

	[Fact]
	public void Undo_takes_back_the_last_word_found()
	{
		Play.Round(0, 0, 1);
		// 1, 3, 2 spells CAT on the first round, which clears it.
		Play.Swipe(1, 3, 2);
		Play.Click("Dlg_next");
		Assert.Equal("Pets-2", Play.Text("Play_title"));
		Vector3 top = Play.At(P1);
		Play.Swipe(D2, O4, G6);
		Play.Click("Undo_function");
		Assert.Equal("board: tiles1=p tiles2=d tiles3=u tiles4=o tiles5=p tiles6=g", Play.Board);
		// After the undo, p is back at the top height it had before DOG was taken.
		Assert.Equal(top.y, Play.At(P1).y, 1);
		Assert.Null(GameObject.Find("GuessWord1"));
	}

	[Fact]
	public void Reset_brings_back_the_rounds_start_with_its_hints_and_drops_the_undo_snapshots()
	{
		Play.Round(0, 0, 2);
		Play.Click("Hint_find");
		Play.Swipe(D2, O4, G6);
		Play.Click("ResetBtn_Click");
		Scene.Run(1);
		Assert.Equal("board: tiles1=p tiles2=d tiles3=u tiles4=o tiles5=p tiles6=g", Play.Board);
		Assert.Null(GameObject.Find("GuessWord1"));
		// The reset keeps the hint already paid for while it clears the found word.
		Assert.NotNull(GameObject.Find("Hint1"));
		Play.Swipe(D2, O4, G6);
		Play.Click("ResetBtn_Click");
		// With its snapshots dropped by the reset, undo has nothing to take back, so no word slot
		// comes back.
		Play.Click("Undo_function");
		Assert.Null(GameObject.Find("GuessWord1"));
	}

	[Fact]
	public void A_path_that_leaves_no_word_to_spell_shows_the_stuck_toast_for_three_seconds()
	{
		// Round 2 of Wild, "owl,fox":  o w l  over  f o x. OWL taken through the lower o strands f and x.
		Play.Round(0, 2, 2);
		Play.Swipe(4, 3, 5);
		Assert.Equal("You are stuck, press reset and select new path.", Play.Text("ToastMessage"));
		Animation spin = GameObject.Find("resetmark").GetComponent<Animation>();
		Assert.True(spin.isPlaying);
		Assert.Equal(WrapMode.Loop, spin.wrapMode);
		Scene.Run(2.1f);
		Assert.Null(GameObject.Find("ToastMessage"));
	}

	[Fact]
	public void A_bonus_word_is_flagged_once_and_all_words_found_change_the_extra_mark()
	{
		Play.Round(0, 0, 2);
		Scene.Swipe(G6, O4, D2);
		// The round's extra word flags hold three entries, and god sets only the third.
		Assert.Equal(new[] { false, false, true }, Scene.Menu.extrawordflag[0][0][1]);
		Assert.Equal(3, Scene.Game.matchingPan.transform.childCount);
		Assert.Equal("extraBtnplay", Play.State("extraBtn"));
		Scene.Run(1);
		Play.Swipe(G6, O4, D2);
		// The same bonus word a second time plays the narrator instead of the extra button state.
		Assert.Equal("narration", Play.State("narrator"));

		Play.Swipe(D2, O4, G6);
		Play.Swipe(P1, U3, P5);
		Scene.Run(0.5f);
		// The extra mark changes sprite only after both words are found and half a second has
		// passed.
		Assert.Equal("extraword", GameObject.Find("extra_mark").GetComponent<Image>().sprite.name);
		Assert.NotNull(GameObject.Find("wordlistcompletion"));
	}

	[Fact]
	public void The_extra_words_pages_hold_a_round_each_and_are_built_as_the_player_pages_on()
	{
		Play.Round(0, 0, 2);
		Play.Swipe(G6, O4, D2);
		Play.Swipe(D2, O4, G6);
		Play.Swipe(P1, U3, P5);
		Play.Click("Dlg_next");
		Transform pages = Scene.Menu.ExtraScroll.content;
		Assert.Equal("GOD", pages.GetChild(0).GetComponent<Text>().text);
		// Each page is 420 wide: the first page sits at x 420, and turning to page index 1 moves
		// the content to -420.
		Assert.Equal(420f, pages.GetChild(0).localPosition.x);
		Assert.Equal("1 / 5", Play.Text("ExtraPageview"));
		Assert.False(Scene.Menu.pageflag[2]);

		Scene.Drag("ScrollPage1", -100);
		Assert.Equal("2 / 5", Play.Text("ExtraPageview"));
		Assert.Equal(-420f, pages.localPosition.x);
		// pageflag[2] turns true only once the player has paged on, which shows the pages are
		// built as the player goes.
		Assert.True(Scene.Menu.pageflag[2]);
	}

	[Fact]
	public void A_swipe_completes_the_first_quest_whose_goal_is_met()
	{
		Play.Round(0, 0, 2);
		// Ten fingers before the swipe and eleven after it: the wrong word DOU completes quest 0
		// and adds one, while quest 1 stays at 0.
		Scene.Menu.fingers = 10;
		Play.Swipe(D2, O4, U3);
		Assert.Equal(2, Scene.Menu.Quest_state[0]);
		Assert.Equal(0, Scene.Menu.Quest_state[1]);
		Assert.Equal(11, Scene.Menu.fingers);
		Assert.Equal("narration", Play.State("Questend"));
		// The completed quest's rect x is larger than that of each of the other 39 quests.
		for (int i = 1; i < 40; i++) Assert.True(Scene.Menu.Quest_rectx[0] > Scene.Menu.Quest_rectx[i]);
	}

	[Fact]
	public void Help_opens_and_closes_on_an_open_round_and_next_moves_on_from_an_ended_one()
	{
		Play.Round(0, 0, 3);
		Play.Click("Next_Help_Click");
		GameObject help = Scene.Game.transform.Find("HelpPanel").gameObject;
		Assert.True(help.activeSelf);
		Assert.Equal("Helpgoin", Play.State("HelpBackground"));
		Play.Click("Help_exit");
		Assert.False(help.activeSelf);

		Play.Swipe(1, 2, 3, 4);
		// With the round ended and replayed, the same button moves on to round 4 instead of
		// opening help.
		Play.Click("Dlg_reset");
		Assert.Equal("NEXT", Play.Text("Next_Help_txt"));
		Play.Click("Next_Help_Click");
		Assert.Equal("Pets-4", Play.Text("Play_title"));
	}

	[Fact]
	public void The_first_round_shows_a_demo_that_a_touch_stops_idle_restarts_and_the_first_word_ends()
	{
		Play.NewGame();
		Scene.Click("PlayBtn_click");
		Scene.Run(0.1f);
		// The demo traces CAT's path: tile 1 lights first, then tiles 3 and 2 within the next two
		// seconds.
		Assert.Equal("tile1", Sprite(1));
		Assert.Equal("swipegoin", Play.State("SwipeBtn"));
		Scene.Run(2);
		Assert.Equal("tile1", Sprite(3));
		Assert.Equal("tile1", Sprite(2));

		Scene.Click("get_mouseDown");
		// A touch puts tile 1 back to its unlit sprite and hides the solution object; after 3.1
		// idle seconds the object shows again.
		Assert.Equal("tile0", Sprite(1));
		Assert.False(Scene.Game.solutionObj.activeSelf);
		Scene.Run(3.1f);
		Assert.True(Scene.Game.solutionObj.activeSelf);

		Play.Swipe(1, 3, 2);
		Assert.True(Scene.Menu.levflag[0]);
		Assert.True(Scene.Menu.flashflag[0][0][0]);
	}

	/// <summary>
	/// Reads the sprite name of the tile's own Image, not its children's.
	/// </summary>
	static string Sprite(int tile) { return Scene.Tile(tile).GetComponent<Image>().sprite.name; }

	[Fact]
	public void Every_third_round_asks_for_an_interstitial()
	{
		Play.Round(0, 0, 2);
		int shown = AdmobController.instance.interstitialsShown;
		Play.Swipe(D2, O4, G6);
		Play.Swipe(P1, U3, P5);
		Play.Click("Dlg_next");
		// Clearing round 2 and moving on asks for one more interstitial than before.
		Assert.Equal(shown + 1, AdmobController.instance.interstitialsShown);
	}

	[Fact]
	public void A_drag_past_a_sixth_of_a_page_turns_the_theme_page_and_its_dot()
	{
		Play.NewGame();
		Scene.Drag("ScrollPage", -70);
		ScrollPage pages = GameObject.Find("ScrollPage").GetComponent<ScrollPage>();
		Assert.Equal(1, pages._pageIndex);
		// A page is 400 wide, so a sixth of it is about 66.7, and the -70 drag is past it: the
		// page index becomes 1 and the content moves to -400.
		Assert.Equal(-400f, pages.content.anchoredPosition.x);
		Assert.Equal("page_num1", GameObject.Find("Point2").GetComponent<Image>().sprite.name);
		Assert.Equal("page_num", GameObject.Find("Point1").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void Progress_is_saved_on_the_way_back_to_the_menu_and_read_back_at_the_next_start()
	{
		Play.Round(0, 0, 3);
		Play.Click("Hint_find");
		Play.Swipe(1, 2, 3, 4);
		Play.Click("PlayReturnBtn_click");
		Assert.True(Scene.Menu.MenuPanel.activeSelf);

		// Scene.Load is followed by asserts on the hint, the coins and the ended round, so these
		// must be read back from saved preferences.
		Scene.Load();
		gameMenu m = Scene.Menu;
		Assert.True(m.endflag[0][0][2]);
		Assert.Equal(4, m.starflag[0][0][2]);
		Assert.True(m.levflag[0]);
		Assert.Equal(2, m.Round_num);
		Assert.Equal(3, m.current_levelNum);
		Assert.Equal(new[] { true, false, false, false }, m.hintflag[2]);
		Assert.Equal(75, m.Money);
		Assert.Equal("NEXT", Play.Text("Next_Help_txt"));
	}

	[Fact]
	public void The_mouse_position_follows_the_finger_every_frame()
	{
		Play.Round(0, 0, 2);
		Vector3 last = Scene.Tile(U3).transform.position;
		Play.Swipe(D2, O4, U3);
		Vector3 mouse = GameObject.Find("getMouse_position").GetComponent<getMouse_position>().m_mousePosition;
		// The stub's screen is 640 by 960, so the expected mouse position is the last tile's
		// position shifted by half of each, 320 and 480.
		Assert.Equal(last.x + 320, mouse.x, 1);
		Assert.Equal(last.y + 480, mouse.y, 1);
	}

	[Fact]
	public void OneSignal_starts_with_the_opened_handler_and_notifications_shown_in_focus()
	{
		Play.NewGame();
		Assert.True(OneSignal.initialized);
		Assert.NotNull(OneSignal.notificationOpened);
		Assert.Equal(OneSignal.OSInFocusDisplayOption.Notification, OneSignal.inFocusDisplayType);
	}

	[Fact]
	public void Timer_runs_its_task_after_the_delay()
	{
		Play.NewGame();
		bool done = false;
		Timer.Schedule(Scene.Menu, 2f, delegate { done = true; });
		Scene.Run(1.9f);
		Assert.False(done);
		// The task must not run at 1.9 seconds and must run once 2.0 seconds have passed.
		Scene.Run(0.1f);
		Assert.True(done);
	}

	[Fact]
	public void A_button_plays_the_click_sound_while_sound_is_on()
	{
		Play.Round(0, 0, 2);
		AudioSource click = Scene.Menu.GetComponent<AudioSource>();
		// The stub's AudioSource.Play only sets isPlaying to true and nothing sets it back, so the
		// test clears it itself before each click.
		click.isPlaying = false;
		Scene.Menu.soundflag = false;
		Scene.Click("Hint_find");
		Assert.False(click.isPlaying);
		Scene.Menu.soundflag = true;
		Scene.Click("Hint_find");
		Assert.True(click.isPlaying);
	}
}

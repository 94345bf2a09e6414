/*
 * Runs one round of a word puzzle on a hexagonal tile grid. It loads layouts, target words and
 * extra words from text resources, builds the tiles and the letter slots, and follows the chain of
 * adjacent tiles the player drags across. When a released chain spells a target word, that word's
 * tiles fly off, the columns close up, the word fills its slots and an undo snapshot is stored.
 * Filling every slot scores stars and opens a result dialog. Update polls scene objects each frame
 * to drive that dialog, the particles, the first-level demo and the step-by-step solution pointer.
 * Progress, money and per-level flags live on the gameMenu reference, so initial_variable must run
 * only after MainScript.Round_num points at the new round.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.EventSystems;
using Facebook.Unity;
/// <summary>
/// Unity adds an AudioSource to this object if one is missing; the sounds below are still played
/// through separate named sound objects.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class gameScript : MonoBehaviour
{
	/// <summary>
	/// Set by extramark_change when the extra-word set has just opened. Update clears it once no
	/// child named "wordlistcompletion" is left under PlayProcess.
	/// </summary>
	private bool wordlistcompleteflag;
	/// <summary>
	/// Set in WordMatchingTest whenever the submitted letters equal one of the target words, and
	/// cleared again at the start of the next submission.
	/// </summary>
	private bool wordlistcompleteflag1;
	/// <summary>
	/// Raised in WordMatchingTest when the extra-word set opens during this submission.
	/// extramark_change consumes it to play the completion effect, and at round end its value picks
	/// "rounding_end1" instead of "rounding_end".
	/// </summary>
	private bool extrastarflag;
	/// <summary>
	/// WordMatchingTest raises this flag and zeroes extrabtnchangetime. Once Update has counted
	/// more than one second, it calls extramark_change, so the extra button's sprite updates after
	/// its play animation.
	/// </summary>
	private bool extrabtnchangeflag;

	private float extrabtnchangetime;

	public gameMenu MainScript;

	public GameObject target;
	public GameObject solutionObj;
	public GameObject solution_btnObj;
	public GameObject solutionFlashObj;
	private GameObject HelpPanel;
	public Undo_Data_remory undo_data;
	private GameObject HiddenView_content;
	public Matching_tile match_struct;
	public inputData_class input_data;
	private GameObject Playdollar_mark;



	private GameObject find_Btn;

	private GameObject resetmark;
	private GameObject narrator;
	private GameObject Questend;
	private GameObject Next_Help_txt;
	private GameObject levelbackimg_text;
	private GameObject level_back_img;
	private GameObject Play_title;
	private GameObject HelpBG;

	/// <summary>
	/// First-level demo state, used while MainScript.levflag[0] is false. level1_startFlag lets
	/// Update step the demo, level1_index is the next of the three demo tiles to light, and
	/// level1_vec holds 1 for each lit tile so it can be put back.
	/// </summary>
	private bool level1_mouseDownflag;
	private bool level1_startFlag;
	private int level1_index;
	private int[] level1_vec;

	/// <summary>
	/// star_obj and star_obj1 are the four result-dialog stars and their backings, found as
	/// "DLGstarN" and "DLGstarN_1". FrontStar_obj are the four in-play star marks; FrontStar_obj1
	/// holds the one extra mark shown only for a four-star result.
	/// </summary>
	private GameObject[] star_obj = new GameObject[4];
	private GameObject[] star_obj1 = new GameObject[4];
	private GameObject[] FrontStar_obj = new GameObject[4];
	private GameObject[] FrontStar_obj1 = new GameObject[1];

	public GameObject matchingPan;
	public GameObject hidenCharact;
	public GameObject Dlg_panel;
	public GameObject Charact_Pan;
	public GameObject Charact_Back_Pan;
	public GameObject Guessing_Pan;
	/// <summary>
	/// Local position of every letter slot, in letter order across all target words. Entry k
	/// belongs to the k-th letter counted from the first word. guessing_tile_Display fills it, and
	/// the hint and reveal code read it.
	/// </summary>
	private List<Vector3> Hint_Location;
	public GameObject Hint_Pan;
	public GameObject hint_tile;
	public GameObject hint_tile1;
	public GameObject get_tile;
	public GameObject tileBack;
	/// <summary>
	/// Written by Guessing_backScale_find and read by guessing_tile_Display. array_str holds how
	/// many words each slot row carries, array_width the laid-out width of that row, and
	/// WordCountVect the length of each target word.
	/// </summary>
	private List<int> array_str;
	private List<int> WordCountVect;
	private List<float> array_width;
	public GameObject matchItemPrefab;
	public GameObject GuessingBack;

	public GameObject markTopic;
	public GameObject extraPrefab;

	public Text MatchingLabel;
	public Text DollarLabel;
	public Text RoundTittleLabel;
	public Text Move_count_lbl;
	public Text PreviewRecord_count_lbl;

	public bool solution_flag;

	public bool endFlag;

	private bool solutionSub_flag;

	private bool solution_Btn_flag;

	private bool star_particleflag;
	private bool down_flag;
	private bool hiddentheme_flag;
	private bool hiddentheme_flag1;

	private bool Dlg_next_flag;
	private bool Dlg_reset_flag;
	private bool Dlg_level_flag;
	private bool Dlg_sound_flag;

	private int solution_index;

	private int solutionWord_index;

	public bool helpflag;

	public int characterCount;

	/// <summary>
	/// Grid size in columns (tileWidth) and rows (tileHeight), taken from the colume and row lists
	/// for the current round.
	/// </summary>
	private int tileWidth;
	private int tileHeight;


	/// <summary>
	/// Live occupancy per cell: 1 for a normal or pinned tile, 3 for a tile whose letter is hidden,
	/// 0 once the cell has been emptied by a match or by a tile falling out of it.
	/// </summary>
	public int[,] tile_data;
	/// <summary>
	/// Layout code per cell from the level data: 0 no cell, 1 normal tile, 2 pinned tile that is
	/// never removed and stops falling, 3 hidden letter shown as '?'. A hidden cell turns into 1
	/// once it has been used in a found word.
	/// </summary>
	public int[,] tile_arrange;
	/// <summary>
	/// Name of the tile object currently sitting in each cell. It is empty once the cell is
	/// cleared, and call_falling moves names down with their tiles.
	/// </summary>
	public string[,] tile_names;
	/// <summary>
	/// Starting position of each tile, indexed in the same column-major order as
	/// undo_data.tileName, so Reset_function can put every tile back.
	/// </summary>
	public Vector3[] reset_pos;
	public Vector3[] tilePositions;
	private List<GameObject> tiles;


	private List<string> matching_string1;

	/// <summary>
	/// Press state for the current drag. get_mouse_pressed and set_MouseDownflage set it,
	/// OnClickAction ignores tiles while it is false, and WordMatchingTest clears it after each
	/// release.
	/// </summary>
	private bool Mouse_press_flage;

	/// <summary>
	/// True when an odd column has a tile in the top row. DisplayTileGrid then starts the grid half
	/// a cell lower, and initial_variable may divide the height into an extra half cell.
	/// </summary>
	private bool tile_arrange_flage;


	public Sprite[] atlas0;
	public Sprite[] atlas1;
	public Sprite[] atlas3;
	public Sprite[] atlas_character;

	/// <summary>
	/// Number of words found this round. It is also the undo depth: snapshot Matching_num - 1 holds
	/// the board from just before the latest word.
	/// </summary>
	private int Matching_num;

	/// <summary>
	/// Moves used for scoring. It counts each target word found and each wrong submission of three
	/// or more letters.
	/// </summary>
	private int Mouse_Press_num;

	/// <summary>
	/// Result from 1 to 4, decided in WordMatchingTest when the last slot is filled, and read by
	/// the dialog and particle code.
	/// </summary>
	private int Star_num;

	/// <summary>
	/// Picks which praise sprite Display_markTopic shows. It steps 0 to 8 and then wraps back to 0.
	/// </summary>
	private int markExpression_val;

	/// <summary>
	/// Seconds the first-level player has been idle since their last release. At 3 seconds Update
	/// restarts the demo.
	/// </summary>
	private float interval_t;

	private float level1_time;//최초단계자동완성

	/// <summary>
	/// Lowercased letter of each tile, in tile creation order (column by column, skipping empty
	/// cells), so chatracters[n] belongs to the tile named "tiles"+(n+1).
	/// </summary>
	private string[] chatracters;


	/// <summary>
	/// All three are floor(480 / divisor) from initial_variable. cellScale also caps the drag step:
	/// a tile further than 1.2 * cellScale from the last tile in the chain is ignored.
	/// </summary>
	private float cellScale;

	private float cellWidth;

	private float cellHeight;

	/// <summary>
	/// Side length of one letter slot, as chosen by Guessing_backScale_find.
	/// </summary>
	private float guessingScale;

	/// <summary>
	/// Names of hint tiles already on screen. Display_Hint_character uses it to skip ones it has
	/// already built, and it is cleared on reset and on a new round.
	/// </summary>
	private List<string> Guessing_name;

	/// <summary>
	/// M_findWord holds each complete solution found by iterateFindWord. Each entry is one
	/// tile-number path per target word, joined by '_'. linkedNUM collects the paths
	/// Find_linkedLetter finds for one word. reset_findWord gets a "true" entry for every target
	/// word path still present on the board.
	/// </summary>
	private List<string> M_findWord;
	private List<string> linkedNUM;
	private List<string> reset_findWord;
	private List<string> linkedWordList;

	/// <summary>
	/// Seconds since the star particles started. It is reset once 1.2 seconds have passed and the
	/// dialog has settled.
	/// </summary>
	private float star_alltime;

	/// <summary>
	/// The real letters of the current chain, in upper case. Hidden tiles add their actual letter
	/// here even though MatchingLabel shows '?' for them.
	/// </summary>
	private string MatchingString;

	/// <summary>
	/// Tiles thrown off the board by the last match. Update keeps spinning them until every one has
	/// dropped below the screen.
	/// </summary>
	private GameObject[] tile_downs;

	/// <summary>
	/// For each found word, the names of the slot objects it revealed, in order, so Undo_function
	/// can destroy the newest set.
	/// </summary>
	private List<string[]> findGuessWord;
	private float solutionTime;

	/// <summary>
	/// Hint_PosVal holds 1 for each hint step already bought. Hint_pattern maps hint step i to a
	/// letter position, so hints reveal the first letter of every word before any second letter.
	/// </summary>
	private int[] Hint_PosVal;

	private int[] Hint_pattern;

	/// <summary>
	/// Per-cell snapshot used by the path searches: letter, hex-adjusted x and y, tile number and
	/// layout type.
	/// </summary>
	private struct_Prev_wordData[,] Prev_wordData;


	/// <summary>
	/// linkedString[s, w] holds the comma-separated tile indices of word w in solution s; the
	/// solution pointer always uses row 0. GuessedPosVec holds 1 for each letter slot already
	/// revealed.
	/// </summary>
	private string[,] linkedString;
	private int[] GuessedPosVec;

	/// <summary>
	/// wordVec marks each target word as found (1). undo_wordVec is its copy from the last match,
	/// which Undo_function restores.
	/// </summary>
	private int[] wordVec;

	private int[] undo_wordVec;

	/// <summary>
	/// Zero-based tile indices of the word the pointer is walking; the tile name is "tiles" +
	/// (index + 1). In the first-level demo it is fixed to "0,2,1".
	/// </summary>
	private string[] solutionWordCharact;

	private string[] Guessing_Str;

	private string[] Character_string;

	private string[] matching_string;

	/// <summary>
	/// One row per star (0 to 2), holding that star's particle objects, height curves, lifetimes,
	/// start times and horizontal speeds. Next_round and Reset_function reallocate the rows.
	/// </summary>
	private AnimationCurve[][] starParticle_curve;
	private GameObject[][] starParticle;
	private float[][] starparticle_interval;
	private float[][] starparticle_timepos;
	private float[][] starparticle_vx;

	/// <summary>
	/// 95% of cellWidth and cellHeight, used to size the tile backs so a rim shows around each
	/// tile.
	/// </summary>
	private float cellWidth1;
	private float cellHeight1;
	/// <summary>
	/// Wires up references by scene name, loads the sprite atlases if the inspector left them
	/// empty, and loads the level text once when input_data is unassigned. The grid itself is built
	/// later by initial_variable.
	/// </summary>
	public void Start()
	{
		// The gameMenu component is looked up on the object named "GameSystem" when none was
		// assigned.
		if (MainScript == null)
		{
			GameObject t = GameObject.Find("GameSystem");
			MainScript = t.GetComponent<gameMenu>();
		}
		if (atlas1 == null || atlas1.Length == 0)
		{
			atlas1 = Resources.LoadAll<Sprite>("sprite/atlas0_1");
		}
		if (atlas0 == null || atlas0.Length == 0)
		{
			atlas0 = Resources.LoadAll<Sprite>("sprite/atlas0");
		}
		if (atlas3 == null || atlas3.Length == 0)
		{
			atlas3 = Resources.LoadAll<Sprite>("sprite/atlas0_3");
		}
		if (atlas_character == null || atlas_character.Length == 0)
		{
			atlas_character = Resources.LoadAll<Sprite>("sprite/atlas_character");
		}


		if (HelpPanel == null)
		{
			HelpPanel = GameObject.Find("HelpPanel");
		}
		if (HelpBG == null)
		{
			HelpBG = GameObject.Find("HelpBackground");
		}		
		if (HelpPanel != null)
		{
			HelpPanel.SetActive(false);
		}

		if (Playdollar_mark == null)
		{
			Playdollar_mark = GameObject.Find("Playdollar_binmark");
		}
		if (find_Btn == null)
		{
			find_Btn = GameObject.Find("playfind_btn");
		}
		// find_Btn and Playdollar_mark are used without a null check, so both objects must exist
		// in the scene.
		find_Btn.SetActive(true);
		Playdollar_mark.SetActive(true);

		Hint_Location = new List<Vector3>();
		Guessing_name = new List<string>();
		findGuessWord = new List<string[]>();
		// Level text is parsed only when input_data has no value yet, so a preassigned input_data
		// skips the file read.
		if (input_data == null)
		{
			input_data = new inputData_class();
			loading_data();
		}
		solutionObj.SetActive(false);
		solution_btnObj.SetActive(false);
		solutionFlashObj.SetActive(false);
		level1_vec = new int[3];
		solutionSub_flag = false;
		solution_flag = false;
		Mouse_press_flage = false;
		tile_arrange_flage = false;
		Dlg_next_flag = false;
		Dlg_reset_flag = false;
		Dlg_level_flag = false;
		solution_Btn_flag = false;
		hiddentheme_flag = false;
		hiddentheme_flag1 = false;
		level1_startFlag = false;
		level1_mouseDownflag = false;
		solution_index = 0;
		solutionWord_index = 0;
		Star_num = 0;
		level1_time = 0;
		level1_index = 0;

		// GameObject.Find only returns active objects, so each front star mark is found while
		// still visible and hidden straight after. The field keeps the reference for later
		// toggling.
		for (int i = 0; i < 4; i++)
		{
			if (star_obj[i] == null)
			{
				star_obj[i] = GameObject.Find("DLGstar" + (i + 1).ToString());
			}
			if (star_obj1[i] == null)
			{
				star_obj1[i] = GameObject.Find("DLGstar" + (i + 1).ToString()+"_1");
			}
			if (FrontStar_obj[i] == null)
			{
				FrontStar_obj[i] = GameObject.Find("stMark" + (i + 1).ToString());
				FrontStar_obj[i].SetActive(false);
			}
			
		}
		if (FrontStar_obj1[0] == null)
		{
			FrontStar_obj1[0] = GameObject.Find("StarMark4");
			FrontStar_obj1[0].SetActive(false);
		}
		display_starmark();
		// starflag is indexed [block][level][levelNum - 1], and its value is how many star marks
		// to light.
		if (MainScript.starflag != null)
		{
			for (int i = 0; i < MainScript.starflag[MainScript.current_blockindex][MainScript.current_level][MainScript.current_levelNum - 1]; i++)
			{
				FrontStar_obj[i].SetActive(true);
			}
		}
		
		resetmark = GameObject.Find("resetmark");
		narrator = GameObject.Find("narrator");
		Questend = GameObject.Find("Questend");
		Next_Help_txt = GameObject.Find("Next_Help_txt");		
		levelbackimg_text = GameObject.Find("levelbackimg_text");
		level_back_img = GameObject.Find("level_back_img");
		Play_title = GameObject.Find("Play_title");
		MainScript.Next_Help_Btn();
		if (Dlg_panel == null)
		{
			Dlg_panel = GameObject.Find("Dlg_panel");
		}

		if (HiddenView_content == null)
		{
			HiddenView_content = GameObject.Find("HiddenView_content");
		}
			Dlg_panel.SetActive(false);
	}

	/// <summary>
	/// Rebuilds all per-round state for MainScript.Round_num; Next_round calls it after advancing
	/// the round. The order matters: the layout arrays must exist before DisplayTileGrid,
	/// Guessing_backScale_find must fill array_str before guessing_tile_Display, and
	/// DisplayTileGrid must fill Prev_wordData before Prev_findWords searches it.
	/// </summary>
	private void initial_variable()//패널이 바뀔 때, 초기화.
	{
		MainScript.fireflash = false;
		find_Btn.SetActive(true);
		Playdollar_mark.SetActive(true);
		Hint_Location = new List<Vector3>();
		Guessing_name = new List<string>();
		findGuessWord = new List<string[]>();		
		Matching_num = 0;
		solutionObj.SetActive(false);
		solution_btnObj.SetActive(false);
		solutionFlashObj.SetActive(false);
		level1_vec = new int[3];
		solutionSub_flag = false;
		solution_flag = false;
		Mouse_press_flage = false;
		tile_arrange_flage = false;
		Dlg_next_flag = false;
		Dlg_reset_flag = false;
		Dlg_level_flag = false;
		solution_Btn_flag = false;
		hiddentheme_flag = false;
		hiddentheme_flag1 = false;
		level1_startFlag = false;
		level1_mouseDownflag = false;
		solution_index = 0;
		solutionWord_index = 0;
		Star_num = 0;
		level1_time = 0;
		level1_index = 0;
		// The colume and row lists are indexed by round number, one entry per level read in
		// loading_data.
		tileWidth = input_data.colume[MainScript.Round_num];
		tileHeight = input_data.row[MainScript.Round_num];

		tile_arrange = new int[tileHeight, tileWidth];
		tile_data = new int[tileHeight, tileWidth];
		tile_names = new string[tileHeight, tileWidth];
		reset_pos = new Vector3[tileHeight * tileWidth];
        string[] temp_str;
		//값을 불러오기 전에 정의해주어야한다.
		int index = -1;
		// levelData holds every cell of the round, row by row, in one comma-separated line, so it
		// needs exactly tileHeight * tileWidth entries.
		temp_str = input_data.levelData[MainScript.Round_num].Split(',');
		bool tile_flage = false;
		for (int i = 0; i < tileHeight; i++)
		{
			for (int j = 0; j < tileWidth; j++)
			{
				index++;
				tile_arrange[i, j] = Convert.ToInt16(temp_str[index]);
				//겹치는 부분에 알파벳카드가 없을 때.
				if (tile_arrange[i, j] == 1 || tile_arrange[i, j] == 2)
				{
					tile_data[i, j] = 1;
				}
				else if (tile_arrange[i, j] == 3)//겹치는 부분에 알파벳카드가 있을 때.
				{
					tile_data[i, j] = 3;
				}
				// tile_arrange_flage records a tile in an odd column of the top row, and
				// tile_flage records a tile in an even column of the bottom row. With both, the
				// grid spans an extra half cell of height.
				if (i == 0 && j % 2 == 1 && tile_arrange[i, j] != 0)
				{
					tile_arrange_flage = true;
				}
				if (i == tileHeight - 1 && j % 2 == 0 && tile_arrange[i, j] != 0)
				{
					tile_flage = true;
				}
			}
		}
		// Worked example: 5 rows and 6 columns with both flags give tmp_div 5.5. Since tileWidth -
		// 1 = 5 is not larger, it stays 5.5, and each cell size becomes FloorToInt(480 / 5.5) =
		// 87.
		float tmp_div = tileHeight;

		if (tile_arrange_flage && tile_flage)
		{
			tmp_div = tileHeight + 0.5f;
		}
		if (tmp_div < tileWidth - 1)
			tmp_div = tileWidth - 1;
		cellScale = Mathf.FloorToInt(480 / tmp_div);
		cellHeight = Mathf.FloorToInt(480 / tmp_div);
		cellWidth = Mathf.FloorToInt(480 / tmp_div);

		matching_string1 = new List<string>();
		// The target words of the round are one comma-separated line, already lowercased by
		// loading_data.
		Guessing_Str = input_data.matchingData[MainScript.Round_num].Split(',');
		guessingScale = Guessing_backScale_find(Guessing_Str);
		guessing_tile_Display(guessingScale);
		wordVec = new int[Guessing_Str.Length];
		undo_wordVec = new int[Guessing_Str.Length];
		characterCount = 0;
		WordCountVect = new List<int>();
		// characterCount becomes the total letters of all target words; it sizes GuessedPosVec,
		// Hint_PosVal and the undo letter snapshots.
		for (int i = 0; i < Guessing_Str.Length; i += 1)
		{
			matching_string1.Add(Guessing_Str[i].ToLower());
			characterCount += Guessing_Str[i].Length;
			WordCountVect.Add(Guessing_Str[i].Length);
		}
		// arrange_data lists one letter per tile, in the same column-major order DisplayTileGrid
		// numbers the tiles.
		chatracters = input_data.arrange_data[MainScript.Round_num].ToLower().Split(',');
		GuessedPosVec = new int[characterCount];
        match_struct = new Matching_tile();
        undo_data = new Undo_Data_remory(tileHeight * tileWidth);
        display_starmark();
		if (MainScript.starflag != null)
		{
			for (int i = 0; i < MainScript.starflag[MainScript.current_blockindex][MainScript.current_level][MainScript.current_levelNum - 1]; i++)
			{
				FrontStar_obj[i].SetActive(true);
			}
		}

		// The hidden-pack button only appears on the last level of the current block.
		if (MainScript.current_level == MainScript.level_name[MainScript.current_blockindex].Length - 1)
		{
			MainScript.PlayHiddenBtn.SetActive(true);
			MainScript.PlayHiddenBtn_view(MainScript.current_blockindex);
		}
		else
		{
			MainScript.PlayHiddenBtn.SetActive(false);
		}
		MainScript.Next_Help_Btn();
		Dlg_panel.SetActive(false);
		// Allocated here so DisplayTileGrid can fill each cell's snapshot while it creates the
		// tiles.
		Prev_wordData = new struct_Prev_wordData[tileHeight, tileWidth];
		DisplayTileGrid();
		Prev_findWords(Guessing_Str);
		Hint_PosVal = new int[characterCount];
		// Hints already bought for this round are restored from hintflag, one bool per hint step.
		if (MainScript.Round_num >= 0 && MainScript.hintflag != null && MainScript.hintflag[MainScript.Round_num] != null)
		{
			for (int i = 0; i < Hint_PosVal.Length; i++)
			{
				if (MainScript.hintflag[MainScript.Round_num][i])
				{
					Hint_PosVal[i] = 1;
				}
			}
		}
		Hint_pattern = Get_HintPattern(Guessing_Str);
		DollarLabel.text = MainScript.Money.ToString();
		// Creates the hint row for a round the first time it is played, sized to its letter count.
		if (MainScript.hintflag != null && MainScript.hintflag[MainScript.Round_num] == null)
		{
			MainScript.hintflag[MainScript.Round_num] = new bool[characterCount];
		}
		Mouse_Press_num = 0;
		hintBtn_refresh();
		extramark_change();
		MainScript.extraScroll_initial();
	}

	/// <summary>
	/// Per-frame driver. It opens the result dialog when the praise sprite finishes rising, runs
	/// the dialog's button actions once its slide-out ends, plays star particles, closes the help
	/// panel, spins thrown tiles, steps the first-level demo and the solution pointer, and runs the
	/// delayed extra-button refresh.
	/// </summary>
	private void Update()
	{
		GameObject msgObj;
		GameObject Dlg_background;


		string str_mes;
		int[] s_num = new int[4];


		// "marksVal" is the praise sprite Display_markTopic creates at round end, and its presence
		// alone sets endFlag. Once its animation lifts it to y 1300 or more, the dialog opens and
		// marksVal is destroyed, so this branch runs once per round.
		msgObj = GameObject.Find("marksVal");
		if (msgObj != null)
		{

			endFlag = true;
			if (msgObj.transform.localPosition.y >= 1300)
			{
				Dlg_panel.SetActive(true);
				Dlg_background = GameObject.Find("Dlg_background");
				Dlg_background.GetComponent<Animator>().enabled = true;
				str_mes = string.Empty;

				// Star_num chooses the dialog title and which of the four stars to show. Any other
				// value leaves the title empty and all stars hidden.
				switch (Star_num)
				{
					case 4:
						str_mes = "Perfect!";
						s_num = new int[] { 1, 1, 1, 1 };
						break;
					case 3:
						str_mes = "Great!";
						s_num = new int[] { 1, 1, 1, 0 };
						break;
					case 2:
						str_mes = "Good!";
						s_num = new int[] { 1, 1, 0, 0 };
						break;
					case 1:
						s_num = new int[] { 1, 0, 0, 0 };
						str_mes = "Clear!";
						break;
				}
				GameObject title_obj = GameObject.Find("Dlg_title");
				title_obj.GetComponent<Text>().text = str_mes;
				hiddentheme_flag1 = false;

				// The hidden-theme message appears at most once per round, only when this block's
				// hidden flag is not yet set and hiddentheme_open reports it open.
				if (!hiddentheme_flag && !MainScript.hiddenflag[MainScript.current_blockindex] &&
					MainScript.hiddentheme_open(MainScript.current_blockindex))
				{
					if (!HiddenView_content.activeSelf)
						HiddenView_content.SetActive(true);

					HiddenView_content.GetComponent<Text>().text = "You've unlocked the hidden\ntheme in " +
						MainScript.title_name[MainScript.current_blockindex] + " pack!";

					// The hidden-theme dialog uses a separate state offset by 4; for example,
					// three stars play "Dlg7" instead of "Dlg3".
					Dlg_background.GetComponent<Animator>().Play("Dlg"+(Star_num+4).ToString());

					hiddentheme_flag = true;
					hiddentheme_flag1 = true;
				}
				else
				{
					Dlg_background.GetComponent<Animator>().Play("Dlg" + Star_num.ToString());
				}
				for (int i = 0; i < 4; i++)
				{
					if (s_num[i] == 1)
					{
						star_obj[i].SetActive(true);
						star_obj1[i].SetActive(true);
					}
					else
					{
						star_obj[i].SetActive(false);
						// Backings of the first three stars stay visible even when the star is not
						// earned; only the fourth backing is hidden.
						if(i==3)
							star_obj1[i].SetActive(false);
						else
							star_obj1[i].SetActive(true);
					}
				}

				Destroy(msgObj);
				Dlg_sound_flag = true;
				star_particleflag = true;
			} 
		}
		else
		{
			endFlag = false;
		}

		// The dialog buttons play a slide-out animation and set a flag. When the panel has moved
		// to y -999 or below, the pending action runs here.
		Dlg_background = GameObject.Find("Dlg_background");

		if (Dlg_background != null)
		{
			float y = Dlg_background.transform.localPosition.y;

			if (Dlg_next_flag && y <= -999f)
			{
				// levelNum 5 is the last level of a set, so Next leads to the set-end panel
				// instead of another round.
				if (MainScript.current_levelNum == 5)
				{
					Goback();					
				}
				else
				{
					helpflag = true;
					Next_round();
				}
			}
			else if (Dlg_reset_flag && y <= -999f)
			{
				Reset_function();
				Dlg_panel.SetActive(false);
			}
			else if (Dlg_level_flag && y <= -999f)
			{
				Dlg_panel.SetActive(false);
				MainScript.PlayReturnBtn_click();
			}
			else if (Dlg_sound_flag && Mathf.Abs( y) <= 0.5f)
			{
				Dlg_sound_flag = false;

				GameObject obj;
				AudioSource audio;
				// If no "star_sound" object exists yet, obj is null and GetComponent throws. The
				// catch block then creates the object and plays the clip from it.
				try
				{
					obj = GameObject.Find("star_sound");
					audio = obj.GetComponent<AudioSource>();
					if (Star_num >= 3)
					{
						audio.clip = Resources.Load<AudioClip>("AudioClip/star_sfx3");
					}
					else
					{
						audio.clip = Resources.Load<AudioClip>("AudioClip/star_sfx" + Star_num.ToString());
					}

					if (MainScript.soundflag)
					{
						audio.Play();
					}
				}
				catch
				{
					obj = new GameObject();
					obj.name = "star_sound";
					obj.AddComponent<AudioSource>();
					audio = obj.GetComponent<AudioSource>();
					if (Star_num >= 3)
					{
						audio.clip = Resources.Load<AudioClip>("AudioClip/star_sfx3");
					}
					else
					{
						audio.clip = Resources.Load<AudioClip>("AudioClip/star_sfx" + Star_num.ToString());
					}

					obj.AddComponent<AudioListener>();
					audio.playOnAwake = true;
					if (MainScript.soundflag)
					{
						audio.Play();
					}

				}

			}

			// Particles update while the dialog is within 2 units of its rest position, for 1.2
			// seconds in total. After that the timer resets once the dialog is settled.
			if (star_particleflag && star_alltime < 1.2f && Mathf.Abs(y) <= 2f)
			{
				stars_animation(star_alltime, Time.deltaTime);
				star_alltime += Time.deltaTime;
			}
			else if(star_alltime >= 1.2f && Mathf.Abs(y)<=0.5f)
			{
				star_particleflag = false;
				star_alltime = 0;
			}

		}

		// The help slide-out is detected by HelpBG's anchorMax.y dropping below 0.1. The anchors
		// are then put back at the top (1 to 1.435) so the next slide-in starts from there, and
		// the panel is hidden.
		if (HelpPanel != null)
		{
			if (HelpPanel.activeSelf)
			{
				if (HelpBG.GetComponent<RectTransform>().anchorMax.y < 0.1f)
				{
					HelpBG.GetComponent<RectTransform>().anchorMax = new Vector2(HelpBG.GetComponent<RectTransform>().anchorMax.x, 1.435f);
					HelpBG.GetComponent<RectTransform>().anchorMin = new Vector2(HelpBG.GetComponent<RectTransform>().anchorMin.x, 1f);

					HelpPanel.SetActive(false);
					// Quests 9 and 6 complete here once their flags hold. Each other quest whose x
					// is larger than the finished quest's x shifts the finished quest's rect by
					// +0.0244 and its own rect by -0.0244 on both axes.
					if (MainScript.stuckflag && MainScript.Quest_state[9] < 2 && MainScript.Quest_flag(9))
					{
						MainScript.Quest_state[9] = 2;
						GameObject narration_obj = GameObject.Find("Questend");
						narration_obj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/narration");
						narration_obj.GetComponent<Animator>().Play("narration");
						float move_speed = 0.021f;
						float current_x = MainScript.Quest_rectx[9];

						for (int i = 0; i < MainScript.Quest_rectx.Length; i++)
						{
							if (i == 9)
								continue;

							if (MainScript.Quest_rectx[i] > current_x)
							{
								MainScript.Quest_rectx[9] += move_speed + 0.0034f;
								MainScript.Quest_recty[9] += move_speed + 0.0034f;

								MainScript.Quest_rectx[i] -= move_speed + 0.0034f;

								MainScript.Quest_recty[i] -= move_speed + 0.0034f;
							}
						}
					}

					if (MainScript.friendflag && MainScript.Quest_state[6] < 2 && MainScript.Quest_flag(6))
					{
						MainScript.Quest_state[6] = 2;
						GameObject narration_obj = GameObject.Find("Questend");
						narration_obj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/narration");
						narration_obj.GetComponent<Animator>().Play("narration");
						float move_speed = 0.021f;
						float current_x = MainScript.Quest_rectx[6];

						for (int i = 0; i < MainScript.Quest_rectx.Length; i++)
						{
							if (i == 6)
								continue;

							if (MainScript.Quest_rectx[i] > current_x)
							{
								MainScript.Quest_rectx[6] += move_speed + 0.0034f;
								MainScript.Quest_recty[6] += move_speed + 0.0034f;

								MainScript.Quest_rectx[i] -= move_speed + 0.0034f;

								MainScript.Quest_recty[i] -= move_speed + 0.0034f;
							}
						}
					}

				}
			}
		}

		// Thrown tiles spin 30 degrees a frame until none is above -0.7916667 * height; down_flag
		// is then cleared.
		if (down_flag)
		{
			bool falling = false;
			for (int i = 0; i < tile_downs.Length; i++)
			{
				if (tile_downs[i] != null)
				{
					if (tile_downs[i].transform.localPosition.y > -0.7916667f * MainScript.height)
					{
						falling = true;
						break;
					}
				}
			}
			if (falling)
			{
				for (int i = 0; i < tile_downs.Length; i++)
				{
					tile_downs[i].transform.Rotate(new Vector3(0, 0, 30));
				}

			}
			else
			{
				down_flag = false;

			}
		}

		// First-level demo. Every second (or at once when the timer was just zeroed) it lights the
		// next tile of "0,2,1", that is tiles1, tiles3, then tiles2. On the fourth step it
		// restores all three and starts over.
		if (!MainScript.levflag[0])//최초자동완성
		{
			if (level1_startFlag)
			{
				if (level1_time >= 1 || level1_time <= 0.01f)
				{
					int n = 0;
					GameObject tile;
					string s1 = "0,2,1";
					interval_t = 0;
					if (MainScript != null)
					{
						// An anchorMin.y of exactly 1.01 is taken as the swipe hint being off
						// screen, so its slide-in animation is replayed.
						if (MainScript.SwipeBtn.GetComponent<RectTransform>().anchorMin.y == 1.01f)
						{
							MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = null;
							MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/swipe");
							MainScript.SwipeBtn.GetComponent<Animator>().Play("swipegoin");
						}
					}

					solutionWordCharact = s1.Split(',');
					if (level1_index == 3)
					{

						n = MainScript.atlas_index(atlas3, "tile0");
						for (int i = 0; i < 3; i++)
						{
							tile = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[i]) + 1));
							tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(0, cellWidth / 100, 0);
							tile.transform.GetComponent<Image>().sprite = atlas3[n];
							tile.transform.GetChild(1).gameObject.SetActive(false);
							level1_vec[i] = 0;
						}
						level1_index = 0;
					}
					else
					{
						n = MainScript.atlas_index(atlas3, "tile1");
						tile = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[level1_index]) + 1));
						tile.transform.GetComponent<Image>().sprite = atlas3[n];
						tile.transform.GetChild(1).gameObject.SetActive(false);
						level1_vec[level1_index] = 1;
						if (level1_index == 0)
						{
							// The flash marker goes to the first demo tile, 35 units above its
							// centre.
							solutionFlashObj.SetActive(true);
							Vector3 temp_vector = tile.GetComponent<RectTransform>().localPosition;
							solutionFlashObj.transform.localPosition = new Vector3(temp_vector.x, temp_vector.y + 35, temp_vector.z);
							solutionFlashObj.GetComponent<Animator>().runtimeAnimatorController = null;
							solutionFlashObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/Image 1");
							solutionFlashObj.GetComponent<Animator>().Play("firelight");
						}
						level1_index++;
					}
					level1_time = 0;
				}

			}

			// level1_mouseDownflag is set on release, so interval_t only counts idle time after an
			// attempt. Three seconds of idleness restart the demo from its first tile.
			if (!MainScript.levflag[0] && !level1_startFlag && level1_mouseDownflag)
			{
				interval_t += Time.deltaTime;
			}
			level1_time += Time.deltaTime;
			if (!level1_startFlag && interval_t >= 3)
			{
				level1_time = 0;
				level1_index = 0;
				interval_t = 0;
				level1_mouseDownflag = false;
				level1_startFlag = true;
				solutionObj.GetComponent<Animation>().Play("SolutionAnimation");
				solutionObj.SetActive(true);
				
			}
		}

		// Solution pointer. Once a second it marks the next tile of word solutionWord_index in
		// solution row 0, unless that tile is already in the player's chain. solutionSub_flag
		// turns off when the word is fully marked, and WordMatchingTest turns it back on for the
		// next word.
		if (solution_flag && solutionSub_flag && MainScript.levflag[0])
		{
			if (solutionTime >= 1 || solutionTime<0.001f)
			{
				solutionWordCharact = linkedString[0, solutionWord_index].Split(',');

				GameObject obj = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[solution_index]) + 1));
				if (match_struct != null)
				{
					if (!match_struct.TileNames.Contains(obj.name))
					{
						obj.transform.GetChild(1).gameObject.SetActive(true);
					}
					else
					{
						
							obj.transform.GetChild(1).gameObject.SetActive(false);
						
					}
					
				}
				else
				{
					obj.transform.GetChild(1).gameObject.SetActive(true);
				}					
				solution_index++;
				solutionTime = 0;
				if (solutionWordCharact.Length == solution_index)
				{
					solution_index = 0;
					solutionSub_flag = false;
				}
			}
			solutionTime += Time.deltaTime;
		}

		// The extra button refresh waits just over one second after a submission so the button's
		// play animation can run first.
		if (extrabtnchangeflag)
		{
			if (extrabtnchangetime > 1)
			{
				extrabtnchangeflag = false;
				extrabtnchangetime = 0;				
				extramark_change();
			}
			else
			{
				extrabtnchangetime += Time.deltaTime;
			}
		}

		// Completion particles spin 5 degrees a frame. wordlistcompletion_firework schedules each
		// particle's destruction, and the flag clears once none are left.
		if (wordlistcompleteflag)
		{
			bool found = false;
			for(int i = 0; i < MainScript.PlayProcess.transform.childCount; i++)
			{
				if(MainScript.PlayProcess.transform.GetChild(i).name == "wordlistcompletion")
				{
					MainScript.PlayProcess.transform.GetChild(i ).Rotate(0f,0f,5f);
					found = true;
				}
			}
			if (!found)
			{
				wordlistcompleteflag = false;
				if (wordlistcompleteflag1)
				{
					wordlistcompleteflag1 = false;					
				}
			}
		}
	}

	/// <summary>
	/// Fills input_data from four text resources in the Resources folder. Blank lines are skipped
	/// in each of them.
	/// </summary>
	private void loading_data()
	{
		string[] stringVec;
		TextAsset textData = (TextAsset)Resources.Load("initialData/levelData");
		ByteReader reader = new ByteReader(textData);
		int row = 0;
		int colume = 0;
		string dataLine = string.Empty;
		//읽기
		while (reader.canRead)
		{
			dataLine = reader.ReadLine();
			if (dataLine == string.Empty || dataLine == null)
			{
				
				continue;
			}
			// A level header reads "rows*cols", followed by that many row lines, which are joined
			// with commas. For example, "2*3" followed by "1,1,0" and "2,1,1" is stored as
			// "1,1,0,2,1,1".
			stringVec = dataLine.Split('*');
			row = Convert.ToInt16(stringVec[0]);
			colume = Convert.ToInt16(stringVec[1]);
			input_data.row.Add(row);
			input_data.colume.Add(colume);
			dataLine = string.Empty;
			for (int i = 0; i < row; i++)
			{
				if (i != row - 1)
				{
					dataLine = dataLine + reader.ReadLine() + ",";
				}
				else
				{
					dataLine += reader.ReadLine();
				}
			}
			input_data.levelData.Add(dataLine.Trim());

		}
		textData = (TextAsset)Resources.Load("initialData/matchingData");
		reader = new ByteReader(textData);
		while (reader.canRead)
		{
			dataLine = reader.ReadLine();
			if (dataLine == string.Empty || dataLine == null)
			{
				
				continue;
			}
			input_data.matchingData.Add(dataLine.ToLower().Trim());

		}
		textData = (TextAsset)Resources.Load("initialData/arrangData");
		reader = new ByteReader(textData);
		while (reader.canRead)
		{
			dataLine = reader.ReadLine();
			if (dataLine == string.Empty || dataLine == null)
			{
				
				continue;
			}
			input_data.arrange_data.Add(dataLine.ToLower().Trim());
		}
		textData = (TextAsset)Resources.Load("initialData/extrawords");
		reader = new ByteReader(textData);
		while (reader.canRead)
		{
			dataLine = reader.ReadLine();
			if (dataLine == string.Empty || dataLine == null)
			{
				
				continue;
			}
			// In the extra-word file, a numeric line n opens a new group: the array grows by one
			// and slot n - 1 gets an empty list, so the numbers must run 1, 2, 3 in order. Any
			// non-numeric line makes Convert.ToInt32 throw, and the catch appends it as a word to
			// the newest group.
			try
			{
				int n = Convert.ToInt32(dataLine);
				Array.Resize(ref input_data.extra_words, input_data.extra_words.Length + 1);
				input_data.extra_words[n - 1] = new string[0];
			}
			catch
			{
				Array.Resize(ref input_data.extra_words[input_data.extra_words.Length - 1], input_data.extra_words[input_data.extra_words.Length - 1].Length + 1);
				input_data.extra_words[input_data.extra_words.Length - 1][input_data.extra_words[input_data.extra_words.Length - 1].Length - 1] = dataLine;
			}
		}
	}



	/// <summary>
	/// Picks the slot size. Words are laid out in rows no wider than 580, starting at size 80; a
	/// single word wider than 580 shrinks the size and retries. The loop also shrinks while the
	/// rows, at 1.1 spacing, exceed a height of 150.
	/// </summary>
	private float Guessing_backScale_find(string[] m_str)
	{
		array_str = new List<int>();
		array_width = new List<float>();
		float gScale = 80;
		float fit_scale = gScale - 1;
		float cusor = 0;
		int row = 0;
		int num = 0;
		// The loop ends once fit_scale, the largest size whose rows fit in 150, is at least
		// gScale. Example "cat,dog,bird" at 80: cat and dog take 480, bird wraps to a second row,
		// 2 * 1.1 * 80 = 176 > 150, so the size drops. At 68 the layout is still two rows, 149.6
		// fits, and fit_scale 68.18 ≥ 68 ends the loop, returning 68.
		while (fit_scale < gScale)
		{
			row = 1;
			num = 0;
			cusor = 0;
			array_str.Clear();
			array_width.Clear();
			bool tooWide = false;
			for (int i = 0; i < m_str.Length; i++)
			{
				if (cusor + (m_str[i].Length * gScale) <= 580)
				{
					cusor += m_str[i].Length * gScale;
					num++;
					if (i == m_str.Length - 1)
					{
						array_str.Add(num);
						array_width.Add(cusor);
					}
				}
				else
				{
					if (m_str[i].Length * gScale > 580)
					{
						gScale--;
						fit_scale--;
						tooWide = true;
						break;
					}
					row++;
					array_str.Add(num);
					array_width.Add(cusor);
					// A word that opens a new row starts the width with 0.1 of extra size, while
					// the first row has no such margin.
					cusor = ((m_str[i].Length + 0.1f) * gScale);
					num = 1;
					if (i == m_str.Length - 1)
					{
						array_str.Add(num);
						array_width.Add(cusor);
					}
				}
			}
			if (tooWide)
			{
				continue;
			}
			if (row * 1.1 * gScale > 150)
			{
				cusor = 0;
				gScale--;
			}
			fit_scale = 150 / (row * 1.1f);
		}

		return gScale;
	}


	/// <summary>
	/// Marks the start of a drag so OnClickAction accepts tiles. Repeated calls change nothing.
	/// </summary>
	public void get_mouse_pressed()
	{
		if (!Mouse_press_flage)
		{
			Mouse_press_flage = true;

		}
	}

	/// <summary>
	/// Called for each tile the pointer touches while dragging. A new tile is appended to
	/// match_struct only if it lies within 1.2 * cellScale of the previous one. Returning to the
	/// second-to-last tile removes the last one. Both labels are then rebuilt from the chain.
	/// </summary>
	public void OnClickAction(MatchTile tile)
	{
		if (!Mouse_press_flage)
		{
			return;
		}
		if (!MainScript.levflag[0])
		{
			level1_mouseDownflag = false;
		}
		// A touch during the first-level demo stops it and puts the lit demo tiles back to their
		// normal look.
		if (!MainScript.levflag[0] && level1_startFlag)
		{
			level1_startFlag = false;
			interval_t = 0;
			level1_index = 0;
			int n = MainScript.atlas_index(atlas3, "tile0");
			string s1 = "0,2,1";
			solutionWordCharact = s1.Split(',');
			solutionObj.GetComponent<Animation>().Stop();
			solutionObj.SetActive(false);
			for (int i = 0; i < 3; i++)
			{
				if (level1_vec[i] == 0)
				{
					continue;
				}
				GameObject tile_sole = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[i]) + 1));

				tile_sole.GetComponent<RectTransform>().sizeDelta = new Vector2(cellWidth, cellHeight);
				float width = tile_sole.GetComponent<RectTransform>().sizeDelta.x;

				tile_sole.GetComponent<RectTransform>().position =
					new Vector3(
					tile_sole.GetComponent<RectTransform>().position.x,
					tile_sole.GetComponent<RectTransform>().position.y + width / 100,
					0f);
				tile_sole.GetComponent<RectTransform>().localEulerAngles =
					new Vector3(0, 0, 0);
				tile_sole.transform.GetChild(0).GetComponent<RectTransform>().localEulerAngles =
					new Vector3(0, 0, 0);
				tile_sole.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
					new Vector3(0f, 7f, 0f);

				tile_sole.transform.GetComponent<Image>().sprite = atlas3[n];
				tile_sole.transform.GetChild(1).gameObject.SetActive(false);
				level1_vec[i] = 0;
			}
		}
		float distance = 0;
		string label = string.Empty;
		string letters = string.Empty;
		int count = match_struct.MatchingPos.Count;
		int n2 = -1;
		// The first tile of a chain has no previous tile, so distance stays 0 and it is always
		// accepted.
		if(count != 0)
		distance = Mathf.Sqrt(Mathf.Pow(match_struct.MatchingPos[count - 1].x - tile.transform.localPosition.x, 2) + Mathf.Pow(match_struct.MatchingPos[count - 1].y - tile.transform.localPosition.y, 2));
		if (distance > cellScale*1.2f)
			return;
		// A tile already in the chain is not added again. That lets backtracking below find it,
		// and it keeps a tile from appearing twice in one word.
		if (!match_struct.MatchingNumber.Contains(tile.Number))
		{
			n2 = MainScript.atlas_index(atlas3, "tile1");
			tile.transform.GetComponent<Image>().sprite = atlas3[n2];
			tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
				new Vector3(0f, 0f, 0f);
			tile.transform.GetChild(1).gameObject.SetActive(false);
			// Pinned tiles carry six pin children at indices 2 to 7. While the tile is selected
			// they sit cellWidth/30 lower, matching the selected sprite.
			if (tile.transform.childCount > 2)
			{
				for (int i = 0; i < 6; i++)
				{
					tile.transform.GetChild(i + 2).transform.localPosition =
							new Vector3(
							(float)(cellWidth * 0.4 * Mathf.Cos(60 * i * Mathf.PI / 180)),
							(float)(cellWidth * 0.025 + cellWidth * 0.4 * (Mathf.Sin(60 * i * Mathf.PI / 180)) - cellWidth / 30),
							0);
				}
			}
			match_struct.add_Matching_tile(tile);
		}

		count = match_struct.MatchingNumber.Count;
		// Backtrack example: the chain numbers are [4, 7, 9] and the pointer returns to 7. The
		// count is 3 and entry 1 is 7, so tile 9 is restored and removed.
		if (count - 2 >= 0 && match_struct.MatchingNumber[count - 2] == tile.Number)
		{
			get_tile = GameObject.Find(match_struct.TileNames[count - 1]);
			n2 = MainScript.atlas_index(atlas3, "tile0");
			get_tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
				new Vector3(0f, cellWidth / 100, 0f);
			get_tile.transform.GetComponent<Image>().sprite = atlas3[n2];

			// While the solution is showing, a tile removed from the chain gets its solution
			// highlight back if it belongs to the current solution word; the indices there are
			// Number - 1.
			if (solution_flag)
			{
				if (ContainCharact_SolutionWord(solutionWordCharact, (get_tile.GetComponent<MatchTile>().Number - 1).ToString()))
				{
					get_tile.transform.GetChild(1).gameObject.SetActive(true);
				}
				else
				{
					get_tile.transform.GetChild(1).gameObject.SetActive(false);
				}
			}
			else
			{
				get_tile.transform.GetChild(1).gameObject.SetActive(false);
			}
			match_struct.Remove_Matching_tile(count - 1, 1);
			if (get_tile.transform.childCount > 2)
			{
				for (int i = 0; i < 6; i++)
				{
					get_tile.transform.GetChild(i + 2).transform.localPosition =
						new Vector3(
						(float)(cellWidth * 0.4 * Mathf.Cos(60 * i * Mathf.PI / 180)),
						(float)(cellWidth * 0.025 + cellWidth * 0.4 * (Mathf.Sin(60 * i * Mathf.PI / 180))),
						0);
				}
			}
		}

		// The label uses character, so hidden tiles show '?'. MatchingString uses character1, the
		// real letter, so a hidden tile can still complete a word.
		for (int i = 0; i < match_struct.MatchingNumber.Count; i++)
		{
			label = label + match_struct.MatchingCharaters[i];
			letters += match_struct.MatchingCharaters1[i];
		}
		MatchingLabel.text = label.ToUpper();
		MatchingString = letters.ToUpper();
	}

	/// <summary>
	/// 타일의 그리드를 만든다.
	/// </summary>
	public void DisplayTileGrid()
	{

		// n numbers the tiles in column-major order, skipping empty cells. chatracters,
		// undo_data.tileName, reset_pos and every later column-major loop rely on this same
		// numbering.
		int n = -1;
		GameObject tile = null;
		MatchTile match_tile;
		float top_y = 0f;
		float centre_distance = 0f;
		float start_x = -600;
		tiles = new List<GameObject>();

		// With tile_arrange_flage set, the grid starts a further half cell lower, making room for
		// the raised odd column.
		if (!tile_arrange_flage)
			top_y = 215 - cellHeight / 2f;//타일의 높이
		else
			top_y = 215 - cellHeight;//타일의 높이

		// Tile width follows a 200:180 width-to-height ratio plus 5% spacing; for example,
		// cellHeight 87 gives 96.67 + 4.35 ≈ 101.
		cellWidth = 200 * cellHeight / 180f + cellHeight * 0.05f;//타일의 너비

		cellWidth1 = cellWidth * 0.95f;
		cellHeight1 = cellHeight * 0.95f;

		// These are integer divisions, so the +0.5 has no effect before flooring. centre_col and
		// centre_row are the integer centre column and row, used to delay the entry animation of
		// tiles further from the centre.
		int centre_col = Mathf.FloorToInt(tileWidth / 2 + 0.5f);
		int centre_row = Mathf.FloorToInt(tileHeight / 2 + 0.5f);
		for (int i = 0; i < tileWidth; i++)
		{
			for (int j = 0; j < tileHeight; j++)
			{
				if (tile_arrange[j, i] == 0)
					continue;
				n++;
				// The back plate is turned 90 degrees, so its size is given as (height, width) to
				// match the tile once rotated.
				tile = NGUITools.AddChild(Charact_Back_Pan, tileBack);
				tile.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(cellHeight1, cellWidth1);
				tile.transform.GetComponent<RectTransform>().Rotate(0f, 0f, 90f);
				tile.name = "tileBack" + (n + 1).ToString();
				if (i % 2 == 1)
				{
					// Column x is (i * (2.0667 * w) - w * tileWidth + w) * 3/8, which centres the
					// grid. For example, w 100 and 5 columns put column 0 at -150 and column 4 at
					// 160. Odd columns sit half a cell higher, and backs sit 3 units below their
					// tile.
					tile.transform.localPosition = new Vector3((i * (cellWidth * 2f + cellWidth / 15) - cellWidth * tileWidth + cellWidth) * 3 / 8f,
						j * -cellHeight + cellHeight / 2f + top_y - 3,
						0.0f);
				}
				else
				{
					tile.transform.localPosition = new Vector3((i * (cellWidth * 2f + cellWidth / 15) - cellWidth * tileWidth + cellWidth) * 3 / 8f,
						j * -cellHeight + top_y - 3,
						0.0f);
				}

				tile = NGUITools.AddChild(Charact_Pan, matchItemPrefab);
				tile.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(cellWidth, cellHeight);
				tile.name = "tiles" + (n + 1).ToString();
				tile_names[j, i] = tile.name;
				undo_data.tileName[n] = tile.name;

				int n4 = MainScript.atlas_index(atlas3, "tile0");
				tile.transform.GetComponent<Image>().sprite = atlas3[n4];
				// Hidden-letter tiles show the "C_QQ" sprite until revealed, while their real
				// letter stays in character1.
				if (tile_arrange[j, i] == 3)
				{
					n4 = MainScript.atlas_index(atlas_character, "C_QQ");
				}
				else
				{
					n4 = MainScript.atlas_index(atlas_character, "C_" + chatracters[n].ToUpper());
				}

				tile.transform.GetChild(0).GetComponent<Image>().sprite = atlas_character[n4];
				tile.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(cellHeight1 * 0.8f, cellWidth1 * 0.45f);
				// J and Q get a taller glyph box than other letters.
				if (chatracters[n].ToUpper() == "J" || chatracters[n].ToUpper() == "Q")
				{
					tile.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(cellHeight1 * 0.8f, cellWidth1 * 0.55f);
				}
				tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(0, 7, 0);
				tile.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(cellWidth * 0.95f, cellHeight * 0.95f);

				if (i % 2 == 1)
				{
					tile.transform.localPosition = new Vector3((i * (cellWidth * 2f + cellWidth / 15) - cellWidth * tileWidth + cellWidth) * 3f / 8f,
							j * -cellHeight + cellHeight / 2f + top_y,
							0.0f);
				}
				else
				{
					tile.transform.localPosition = new Vector3((i * (cellWidth * 2f + cellWidth / 15) - cellWidth * tileWidth + cellWidth) * 3 / 8f,
							j * -cellHeight + top_y,
							0.0f);
				}
				reset_pos[n] = tile.transform.localPosition;
				GameObject d;
				// For pinned cells, six "Pin" children copied from this template go round a circle
				// of radius 0.4 * cellWidth in 60-degree steps. The template itself is destroyed
				// once the copies exist.
				GameObject ob_dimond = new GameObject();
				ob_dimond.name = "koko";
				if (tile_arrange[j, i] == 2)
				{

					for (int k = 0; k < 6; k++)
					{
						d = NGUITools.AddChild(tile, ob_dimond);
						d.name = "Pin" + k.ToString();
						d.transform.localPosition = new Vector3(
							(float)(cellWidth * 0.4 * Mathf.Cos(60 * k * Mathf.PI / 180)),
							(float)(cellWidth * 0.025 + cellWidth * 0.4 * (Mathf.Sin(60 * k * Mathf.PI / 180))), 0);
						n4 = MainScript.atlas_index(atlas0, "fixedPin");
						d.AddComponent<Image>();
						d.transform.GetComponent<Image>().sprite = atlas0[n4];
						d.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(cellHeight * 0.08f, cellWidth * 0.08f);
					}
				}
				Destroy(ob_dimond);
				match_tile = tile.GetComponent<MatchTile>();
				match_tile.target = this.gameObject;
				match_tile.Number = n + 1;

				if (tile_arrange[j, i] == 3)
				{
					match_tile.character = "?";
				}
				else
					match_tile.character = chatracters[n];
				match_tile.character1 = chatracters[n];
				tiles.Add(tile);
				// Cell coordinates use the column for x, and the row for y with odd columns lifted
				// by 0.5. Same-column neighbours are then 1 apart and side neighbours about 1.118
				// apart, so Find_linkedLetter treats anything under 1.2 as adjacent.
				Prev_wordData[j, i].letter = chatracters[n].ToLower();
				Prev_wordData[j, i].x = i;
				if (i % 2 == 1)
				{
					Prev_wordData[j, i].y = j - 0.5f;
				}
				else
				{
					Prev_wordData[j, i].y = j;
				}
				// Here letterNum is the zero-based creation index, so the paths found from this
				// snapshot plus one give the "tiles" name.
				Prev_wordData[j, i].letterNum = n;
				Prev_wordData[j, i].letterType = 1;
				if (tile_arrange[j, i] == 2)
				{
					Prev_wordData[j, i].letterType = 2;
				}
				else if (tile_arrange[j, i] == 3)
				{
					Prev_wordData[j, i].letterType = 3;
				}
				// Entry delay grows with distance from the centre cell: 0.3 s per cell plus 0.2 s.
				// Tiles right of the centre column fly in from x 600, the rest from -600. Columns
				// are visited in order, so once 600 is chosen it stays for all later tiles.
				centre_distance = Mathf.Sqrt(Mathf.Pow(i - centre_col, 2) + Mathf.Pow(j - centre_row, 2));
				if (i > centre_col)
				{
					start_x = 600;
				}
				tile.AddComponent<Animation>();
				tile.GetComponent<Animation>().AddClip(charaterGoin_animation(centre_distance * 0.3f + 0.2f,
				new Vector2(start_x, tile.transform.localPosition.y + UnityEngine.Random.Range(-50f, 50f)),
				new Vector2(tile.transform.localPosition.x, tile.transform.localPosition.y))
				, "tileGoin");
				tile.GetComponent<Animation>().Play("tileGoin");
			}
		}
	}

	/// <summary>
	/// 마우스다운을 현재의 화면으로 옮겨놓은 함수이다.
	/// </summary>
	public void set_MouseDownflage()
	{
		// Same effect as get_mouse_pressed: arms OnClickAction for the next drag.
		Mouse_press_flage = true;
	}

	/// <summary>
	/// Called when a drag is released. Chains of three or more letters are checked against the
	/// target and extra words, quests and sounds. A target word is then removed from the board,
	/// snapshotted for undo and revealed, after which either the round is scored or the board is
	/// checked for a remaining path. The chain is always cleared at the end.
	/// </summary>
	public void WordMatchingTest()
	{
		wordlistcompleteflag1 = false;
		if (!MainScript.levflag[0] && MainScript != null)
		{
			// An anchorMin.y of 0.85 is taken as the swipe hint being on screen, so it is sent out
			// when the player releases.
			if (MainScript.SwipeBtn.GetComponent<RectTransform>().anchorMin.y == 0.85f)
			{
				MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = null;
				MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/swipe");
				MainScript.SwipeBtn.GetComponent<Animator>().Play("swipegoout");
			}
		}
		// The comparison is case-insensitive against the lowercased target list.
		bool matched = matching_string1.Contains(MatchingString.ToLower());
		bool extra_found = false;
		int bn = MainScript.current_blockindex;
		int cl = MainScript.current_level;
		int cln = MainScript.current_levelNum - 1;
		if (!MainScript.levflag[0])//최초자동완성
		{
			interval_t = 0;
			level1_mouseDownflag = true;

		}
		if (MatchingString.Length > 2)
		{
			int index = MainScript.Round_num;
			string[] str = input_data.matchingData[index].Split(',');
			string[] extra_str = input_data.extra_words[index];

			// The extra-word open state is read before any flags change, so the check further down
			// can detect the set opening during this submission.
			bool temp_flag = MainScript.extrword_open(bn, cl, cln);

			// extrawordflag for this level holds the target words first and then the extra words
			// at offset str.Length. A target word found for the first time is flagged and its
			// letters animate toward the extra button.
			for (int i = 0; i < str.Length; i++)
			{
				if (str[i].ToLower() == MatchingString.ToLower())
				{
					wordlistcompleteflag1 = true;
					if (!MainScript.extrawordflag[bn][cl][cln][i])
					{
						MainScript.extrawordflag[bn][cl][cln][i] = true;
						GameObject obj;

						for (int j = 0; j < MatchingString.Length; j++)
						{
							obj = NGUITools.AddChild(matchingPan, hidenCharact);
							obj.transform.GetComponent<Text>().text = MatchingString.Substring(j, 1);
							// Letters are centred on the panel; for example, 4 letters of width 40
							// sit at x -80, -40, 0 and 40.
							obj.transform.localPosition =new Vector3((-MatchingString.Length / 2f + j) * obj.GetComponent<RectTransform>().sizeDelta.x,
									obj.transform.localPosition.y, obj.transform.localPosition.z);
							obj.AddComponent<Animation>();
							obj.GetComponent<Animation>().AddClip(extraWordHiden(obj.transform.localPosition, j, MatchingString.Length,obj), "extraHiden");
							obj.GetComponent<Animation>().Play("extraHiden");
						}


						GameObject obj1 = GameObject.Find("extraBtn");

						obj1.GetComponent<Animator>().runtimeAnimatorController = null;
						obj1.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/extraBtn");
						obj1.GetComponent<Animator>().Play("extraBtnplay");
						
						break;
					}
				}
			}

			for (int i = 0; i < extra_str.Length; i++)
			{
				if (extra_str[i].ToLower() == MatchingString.ToLower())
				{
					if (!MainScript.extrawordflag[bn][cl][cln][i + str.Length])
					{
						MainScript.extrawordflag[bn][cl][cln][i + str.Length] = true;

						GameObject obj;
						for (int j = 0; j < MatchingString.Length; j++)
						{
							obj = NGUITools.AddChild(matchingPan, hidenCharact);
							obj.transform.GetComponent<Text>().text = MatchingString.Substring(j, 1);
							obj.transform.localPosition = new Vector3((-MatchingString.Length / 2f + j) * obj.GetComponent<RectTransform>().sizeDelta.x,
									obj.transform.localPosition.y, obj.transform.localPosition.z);
							obj.AddComponent<Animation>();
							obj.GetComponent<Animation>().AddClip(extraWordHiden(obj.transform.localPosition, j, MatchingString.Length, obj), "extraHiden");
							obj.GetComponent<Animation>().Play("extraHiden");
						}
						// The extra-word sound plays only when the word is not also a target word,
						// which keeps the match sound below from playing over it.
						if (!matched)
						{
						GameObject sound_obj = GameObject.Find("Extra_sound");
						if (sound_obj == null)
						{
							sound_obj = new GameObject();
							sound_obj.name = "Extra_sound";
							sound_obj.AddComponent<AudioSource>();
						}

						AudioSource audio = sound_obj.GetComponent<AudioSource>();

						audio.clip = Resources.Load<AudioClip>("AudioClip/wordlist");
						sound_obj.AddComponent<AudioListener>();
						audio.playOnAwake = true;
						audio.Play();
						extra_found = true;
						}

						GameObject obj1 = GameObject.Find("extraBtn");
						obj1.GetComponent<Animator>().runtimeAnimatorController = null;
						obj1.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/extraBtn");
						obj1.GetComponent<Animator>().Play("extraBtnplay");
					}
					else
					{
						GameObject narration_obj = GameObject.Find("narrator");
						narration_obj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/narration");
						narration_obj.GetComponent<Animator>().Play("narration");
					}

					break;
				}
			}
			if (!temp_flag && MainScript.extrword_open(bn, cl, cln))
			{
				extrastarflag = true;
			}
			// At most one quest completes per submission, because the loop breaks after the first
			// newly satisfied one. Its rect is then reordered as in Update.
			for (int i = 0; i < MainScript.Quest_state.Length; i++)
			{
				if (MainScript.Quest_state[i] < 2 && MainScript.Quest_flag(i))
				{
					MainScript.Quest_state[i] = 2;
					GameObject narration_obj = GameObject.Find("Questend");
					narration_obj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/narration");
					narration_obj.GetComponent<Animator>().Play("narration");
					float move_speed = 0.021f;
					float current_x = MainScript.Quest_rectx[i];

					for (int j = 0; j < MainScript.Quest_rectx.Length; j++)
					{
						if (j == i)
							continue;

						if (MainScript.Quest_rectx[j] > current_x)
						{
							MainScript.Quest_rectx[i] += move_speed + 0.0034f;
							MainScript.Quest_recty[i] += move_speed + 0.0034f;

							MainScript.Quest_rectx[j] -= move_speed + 0.0034f;

							MainScript.Quest_recty[j] -= move_speed + 0.0034f;
						}
					}
					break;
				}
			}
			extrabtnchangeflag = true;
			extrabtnchangetime = 0;
			MainScript.fingers++;
		}

		// A wrong chain of three or more letters costs a move; shorter chains are free.
		if (!matched && MatchingString.Length > 2)
		{
			Mouse_Press_num++;
		}
		if (!extra_found && MatchingString.Length > 2 && MainScript.soundflag)
		{
			GameObject obj;
			AudioSource audio;
			// The first play finds no "match_sound" object; GetComponent then throws and the catch
			// creates the object.
			try
			{
				obj = GameObject.Find("match_sound");
				audio = obj.GetComponent<AudioSource>();

				if (matched)
				{
					audio.clip = Resources.Load<AudioClip>("AudioClip/clear");
				}
				else
				{
					audio.clip = Resources.Load<AudioClip>("AudioClip/wrong_answer_sfx");
				}

				obj.AddComponent<AudioListener>();
				audio.playOnAwake = true;
				audio.Play();
			}

			catch
			{
				obj = new GameObject();
				obj.name = "match_sound";
				obj.AddComponent<AudioSource>();
				audio = obj.GetComponent<AudioSource>();


				if (matched)
				{
					audio.clip = Resources.Load<AudioClip>("AudioClip/clear");
				}
				else
				{
					audio.clip = Resources.Load<AudioClip>("AudioClip/wrong_answer_sfx");
				}

				obj.AddComponent<AudioListener>();
				audio.playOnAwake = true;
				audio.Play();
			}
			// A chain that is neither a target nor a new extra word shakes the slot panel for 0.3
			// s; the temporary Animation component is removed after 0.4 s.
			if (!matched && !extra_found)
			{
				Hint_Pan.AddComponent<Animation>();
				Hint_Pan.GetComponent<Animation>().AddClip(GuessPanel_animation(0), "Guess_panelGoin");
				Hint_Pan.GetComponent<Animation>().Play("Guess_panelGoin");
				Destroy(Hint_Pan.GetComponent<Animation>(), 0.4f);
			}
		}

		if (matched)
		{ 
			if (MainScript.fireflash)
			{
				MainScript.fireflash = false;
			}

			int n = -1;
			// A found word also counts as a move, so a perfect round uses exactly one move per
			// target word.
			Mouse_Press_num++;
			Matching_num++;
			// The first match ever sets levflag[0], which ends the first-level demo mode for good.
			if (!MainScript.levflag[0])
			{
				MainScript.levflag[0] = true;
				MainScript.flashflag[MainScript.current_blockindex][MainScript.current_level][MainScript.current_levelNum - 1] = true;
			}

			// Snapshot slot Matching_num - 1 keeps the board from before this word: revealed
			// slots, every tile's position (raised 3.5 units for tiles in the chain), cell names
			// and occupancy.
			for (int i = 0; i < characterCount; i++)
			{
				undo_data.GuessedVec[i, Matching_num - 1] = GuessedPosVec[i];
			}
            for (int j = 0; j < tileWidth; j++)
            {
                for (int k = 0; k < tileHeight; k++)
                {
                    if (tile_arrange[k, j] == 0)
                        continue;
					n++;

                    get_tile = GameObject.Find(undo_data.tileName[n]);
                    undo_data.tile_position[n, Matching_num - 1] = get_tile.transform.localPosition;
					if (match_struct.TileNames.Contains(tile_names[k, j]))
					{
						undo_data.tile_position[n, Matching_num - 1].y = get_tile.transform.localPosition.y + 3.5f;
					}
					undo_data.data_tileCap[n, Matching_num - 1] = tile_names[k, j];
                    undo_data.tile_pointVal[n, Matching_num - 1] = tile_data[k, j];

					GameObject obj_tile=Charact_Pan.transform.Find(tile_names[k, j]).gameObject;

					// Pinned tiles in the chain are struck from the removal list and given back
					// their normal look, so pins stay on the board.
					if (tile_arrange[k, j] == 2)//매듬의 경우
					{

						for (int i = 0; i < match_struct.TileNames.Count; i++)
						{
							if (match_struct.TileNames[i] == tile_names[k, j])
							{
								match_struct.TileNames[i] = string.Empty;
								int s11 = MainScript.atlas_index(atlas3, "tile0");
								obj_tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
									new Vector3(0f, cellWidth / 100, 0f);
								obj_tile.transform.GetComponent<Image>().sprite = atlas3[s11];

								if (obj_tile.transform.childCount > 2)
								{
									for (int ii = 0; ii < 6; ii++)
									{
										obj_tile.transform.GetChild(ii + 2).transform.localPosition =
											new Vector3(
											(float)(cellWidth * 0.4 * Mathf.Cos(60 * ii * Mathf.PI / 180)),
											(float)(cellWidth * (0.025 + 0.4 * (Mathf.Sin(60 * ii * Mathf.PI / 180)))),
											0);
									}
								}
							}
						}
					}
					else//알파벳카드의 경우
					{
						// A hidden tile used in the chain is revealed: it becomes a normal tile
						// showing its letter and is struck from the removal list, so it stays on
						// the board.
						if (tile_data[k, j] == 3)
						{
							for (int i = 0; i < match_struct.TileNames.Count; i++)
							{
								if (match_struct.TileNames[i] == tile_names[k, j])
								{
									match_struct.TileNames[i] = string.Empty;
									tile_arrange[k, j] = 1;
									tile_data[k, j] = 1;
									int s11 = MainScript.atlas_index(atlas3, "tile0");
									obj_tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
										new Vector3(0f, cellWidth / 100, 0f);
									obj_tile.transform.GetComponent<Image>().sprite = atlas3[s11];
									s11 = MainScript.atlas_index(atlas_character, "C_" + obj_tile.GetComponent<MatchTile>().character1.ToUpper());
									obj_tile.transform.GetChild(0).GetComponent<Image>().sprite = atlas_character[s11];
								}
							}
						}

						// Only normal tiles still in the chain are emptied from the grid; the
						// struck names above no longer match here.
						if (match_struct.TileNames.Contains(tile_names[k, j]) && tile_arrange[k, j] == 1)
						{
							tile_data[k, j] = 0;
							tile_names[k, j] = string.Empty;
						}
					}
                }
            }

            // Each remaining chain tile is replaced by a copy with the same name and position, the
            // original is destroyed, and the copy plays a thrown-off clip. Update spins these
            // copies.
            tile_downs = new GameObject[0];

            for (int i = 0; i < match_struct.TileNames.Count; i++)
            {
                get_tile = GameObject.Find(match_struct.TileNames[i]);
				if (get_tile == null)
					continue;
                GameObject obj = NGUITools.AddChild(Charact_Pan, get_tile);
                obj.name = get_tile.name;
                obj.transform.localPosition = get_tile.transform.localPosition;
                Destroy(get_tile);
                get_tile = obj;

                int n4 = MainScript.atlas_index(atlas3, "tile0");
                get_tile.GetComponent<RectTransform>().sizeDelta = new Vector2(cellWidth, cellHeight);
                get_tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
                    new Vector3(0f, cellWidth / 100, 0f);
                get_tile.transform.GetComponent<Image>().sprite = atlas3[n4];

                get_tile.AddComponent<Animation>();
                get_tile.GetComponent<Animation>().AddClip(Tile_animation(get_tile.GetComponent<RectTransform>().anchoredPosition), "Down_tile");
                get_tile.GetComponent<Animation>().Play("Down_tile");

                Array.Resize(ref tile_downs, tile_downs.Length + 1);
                tile_downs[tile_downs.Length - 1] = get_tile;
            }

            down_flag = true;

            display_guessing_word(MatchingString);


            // In solution mode the pointer moves on to the next word. This index must change
            // before call_falling, which reads it to place the pointer.
            if (solution_flag)
            {
                if (solutionWord_index < Guessing_Str.Length - 1)
                {
                    solutionWord_index++;
                    solutionSub_flag = true;
                    solutionTime = 0;
                }
                solution_index = 0;
            }
            call_falling();
            for (int i = 0; i < wordVec.Length; i++)
            {
                undo_wordVec[i] = wordVec[i];
            }

            // Stars by moves, with w target words and T tiles: w moves give 4, w + 1 give 3, up to
            // T give 2, more than T give 1. Example: w 3 and T 12 give 4 stars for 3 moves, 3 for
            // 4, 2 for 5 to 12, and 1 beyond that.
            if (Detection_tile_blank())
            {
                solution_flag = false;
                solutionSub_flag = false;
                solutionWord_index = 0;
                solutionTime = 0;
                solutionObj.SetActive(false);
                solution_Btn_flag = false;

                if (Mouse_Press_num == matching_string1.Count)
                {
                    Star_num = 4;
                }
                else if (Mouse_Press_num == (matching_string1.Count + 1))
                {
                    Star_num = 3;
                }
                else if (Mouse_Press_num > matching_string1.Count && Mouse_Press_num <= (n + 1))
                {
                    Star_num = 2;
                }
                else if (Mouse_Press_num > matching_string1.Count && Mouse_Press_num > (n + 1))
                {
                    Star_num = 1;
                }

				MainScript.starflag[bn][cl][cln] = Star_num;
				MainScript.endflag[bn][cl][cln] = true;
				GameObject temp_cup = GameObject.Find("cup_txt");
				
				string cup_value = "0";
				if (MainScript.endflag_num(MainScript.endflag) > 0)
					cup_value = MainScript.endflag_num(MainScript.endflag).ToString();
				temp_cup.GetComponent<Text>().text = cup_value + "/223";
				// The stored best is raised only, and capped at 3 even for a four-star result.
				int best_stars = MainScript.star_value[bn][cl][cln];
				if (best_stars < Star_num)
				{
					best_stars = Star_num;
					if (best_stars >= 3)
						best_stars = 3;
					MainScript.star_value[bn][cl][cln] = best_stars;
				}

				// Display_markTopic creates the "marksVal" sprite that Update watches to open the
				// dialog.
				if (!extrastarflag)
				{
					Display_markTopic(markExpression_val, true);
				}
				else
				{
					Display_markTopic(markExpression_val, false);
				}
				Move_count_lbl.text = Mouse_Press_num.ToString();
				// The label shows the previous record for this level before the current move count
				// replaces it.
				PreviewRecord_count_lbl.text = MainScript.pretimes[bn][cl][cln].ToString();
				MainScript.pretimes[bn][cl][cln] = Mouse_Press_num;
				if (markExpression_val >= 8)
				{
					markExpression_val = -1;
				}
				markExpression_val++;

			}
			else
			{
				// The round is not complete. If no target word can still be spelled on the current
				// board, a toast and a looping spin on the reset mark point the player to reset.
				bool reset_flag = word_search();
				 if (!reset_flag)
				{
					Toast.instance.ShowMessage("You are stuck, press reset and select new path.",3.0f);
					GameObject reset_mark = GameObject.Find("resetmark");
					reset_mark.GetComponent<Animation>().Play("resetRotation");
					reset_mark.GetComponent<Animation>().wrapMode = WrapMode.Loop;
				}
			}
		}
		else
		{
			// Not a target word: every tile of the chain returns to its normal look, and solution
			// highlights are restored where they apply.
			for (int j = 0; j < match_struct.TileNames.Count; j++)
			{
				get_tile = GameObject.Find(match_struct.TileNames[j]);
				int n = MainScript.atlas_index(atlas3, "tile0");
				get_tile.GetComponent<RectTransform>().sizeDelta = new Vector2(cellWidth, cellHeight);
				get_tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
					new Vector3(0f, cellWidth / 100, 0f);
				get_tile.transform.GetComponent<Image>().sprite = atlas3[n];
				if (solution_flag)
				{
					if (ContainCharact_SolutionWord(solutionWordCharact, (get_tile.GetComponent<MatchTile>().Number - 1).ToString()))
					{
						get_tile.transform.GetChild(1).gameObject.SetActive(true);
					}
				}
				if (get_tile.transform.childCount > 2)
				{
					for (int i = 0; i < 6; i++)
					{
						get_tile.transform.GetChild(i + 2).transform.localPosition =
							new Vector3(
							(float)(cellWidth * 0.4 * Mathf.Cos(60 * i * Mathf.PI / 180)),
							(float)(cellWidth * (0.025 + 0.4 * (Mathf.Sin(60 * i * Mathf.PI / 180)))),
							0);
					}
				}
			}
		}

		// Clearing the press flag and the whole chain here means each drag starts empty, whatever
		// the outcome.
		Mouse_press_flage = false;
		match_struct.Remove_Matching_tile(0, match_struct.MatchingNumber.Count);
		MatchingLabel.text = string.Empty;
	}

	/// <summary>
	/// Closes the gaps in every column after a match. It walks each column from the bottom (or from
	/// the top on the last level of an up_down block), counting emptied cells and moving each later
	/// tile by that count. It also records where the solution word's tiles end up for the pointer.
	/// </summary>
	public void call_falling()
	{
		int shift = 0;

		int mode = -1;
		int blockindex = MainScript.current_blockindex;
		int level = MainScript.current_level;
		//up_down이 설정된 마지막 레벨에서는 타일이 떨어지는 방향을 뒤집어준다.
		if (level == MainScript.endflag[blockindex].Length - 1 && MainScript.up_down[blockindex])
		{
			mode = 0;
		}

		// linkedString row 0 gives the tile indices of the solution word now being pointed at.
		solutionWordCharact = linkedString[0, solutionWord_index].Split(',');

		Vector3[] destination = new Vector3[solutionWordCharact.Length];
		for (int j = 0; j < tileWidth; j++)
		{
			shift = 0;
			int moved = -1;
			int row;
			// Example, normal direction: rows 0 to 3 with row 2 emptied. Row 3 keeps shift 0, row
			// 2 makes shift 1, row 1 moves to row 2 and row 0 to row 1. In reverse mode shift goes
			// negative, so tiles move toward row 0.
			for (int i = tileHeight - 1; i >= 0; i--)
			{
				row = i;
				if (mode == 0)
				{
					row = tileHeight - 1 - i;
				}
				if (tile_data[row, j] == 0 && tile_arrange[row, j] != 0)
				{
					if (mode != 0)
					{
						shift++;
					}
					else if (mode == 0)
					{
						shift--;
					}
					continue;
				}
				// A pinned tile still in place resets the count, so tiles on the far side of a pin
				// do not fall past it.
				if (tile_data[row, j] == 1 && tile_arrange[row, j] == 2)
				{
					shift = 0;
				}
				else if (shift != 0 && tile_data[row, j] != 0 && tile_arrange[row, j] != 2)
				{
					get_tile = GameObject.Find(tile_names[row, j]);
					// moved counts tiles moved in this column and staggers their fall animations.
					// It is counted even when the tile object cannot be found.
					moved++;
					if (get_tile == null)
						continue;
					get_tile.AddComponent<Animation>();
					get_tile.GetComponent<Animation>().AddClip(tile_move(get_tile.transform.localPosition, get_tile.transform.localPosition.y - cellHeight * shift, Mathf.Abs(shift), moved), "tile_move");
					get_tile.GetComponent<Animation>().Play("tile_move");

					// Names and occupancy move along with the tile, so later lookups by cell see
					// the new layout.
					tile_names[row + shift, j] = tile_names[row, j];
					tile_names[row, j] = string.Empty;
					tile_data[row + shift, j] = tile_data[row, j];
					tile_data[row, j] = 0;
					if (solution_flag)
					{
						for (int ii = 0; ii < solutionWordCharact.Length; ii++)
						{
							GameObject obj = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[ii]) + 1));
							
							if (get_tile.name == obj.name)
							{
								destination[ii] = new Vector3(get_tile.transform.localPosition.x, get_tile.transform.localPosition.y - cellHeight * shift, get_tile.transform.localPosition.z);
								break;
							}

						}
					}
				}
				// Solution tiles that do not move keep their current position as the pointer's
				// destination.
				if (solution_flag && shift == 0)//여기 선별하여 넣는다.
				{	
					get_tile = GameObject.Find(tile_names[row, j]);
					if (get_tile == null)
						continue;

					for (int ii = 0; ii < solutionWordCharact.Length; ii++)
					{
						GameObject obj = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[ii]) + 1));
						if (get_tile.name == obj.name)
						{
							destination[ii] = new Vector3(get_tile.transform.localPosition.x, get_tile.transform.localPosition.y, get_tile.transform.localPosition.z);
							break;
						}

					}

				}
			}
		}
		if (solution_flag)
		{
			solutionObj.GetComponent<Animation>().Stop();
			SolutionAnimation(destination);
		}
	}

	/// <summary>
	/// Places one empty slot per letter of each target word, using the row split from
	/// Guessing_backScale_find. Each row is centred at y = -(200 + s/2 + 0.97 * s * row). Letters
	/// sit 0.95 * s apart, and the next word starts 1.2 * s after the last letter. Example with s
	/// 68 and a first row of width 480: "cat" sits at -206, -141.4 and -76.8, and the next word
	/// starts at 4.8.
	/// </summary>
	private void guessing_tile_Display(float scale)
	{
		float cusor = 0;//커서의 x값
		float cusor1 = 0;//커서의 y값
		float t1 = 0;//가로의 x에 대한 값
		float widthoffset = 0;//가로의 오프셋
		GameObject obj;

		int n3 = 0;
		int n = -1;
		for (int i = 0; i < array_str.Count; i++)
		{
			cusor1 = -(200f + guessingScale / 2 + guessingScale * 0.97f * i);
			cusor = array_width[i];
			widthoffset = -cusor / 2 + guessingScale / 2;
			for (int j = 0; j < array_str[i]; j++)
			{
				n++;
				string s = Guessing_Str[n];
				for (int byk = 0; byk < s.Length; byk++)
				{
					n3++;
					obj = NGUITools.AddChild(Guessing_Pan, GuessingBack);
					obj.name = "GuessBack" + n3.ToString();
					obj.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(guessingScale, guessingScale);
					t1 = widthoffset + byk * guessingScale * 0.95f;
					obj.transform.localPosition = new Vector3(t1, cusor1, 0);
					Hint_Location.Add(obj.transform.localPosition);

				}
				widthoffset = t1 + (guessingScale * 1.2f);
			}
		}

	}

	/// <summary>
	/// Builds the hint tiles for bought letters. hint_val is indexed by letter position and k
	/// counts letters from 1, so tile "Hint"+k sits on slot k - 1. Names already in Guessing_name
	/// are skipped, so repeated calls add only new hints.
	/// </summary>
	private void Display_Hint_character(string[] str, int[] hint_val, List<Vector3> location)
	{
		if (MainScript.Round_num < 0)
		{
			return;
		}
		GameObject obj;
		int k = 0;
		string c;
		string[] obj_name=new string[0];
		for (int i = 0; i < str.Length; i++)
		{
			for (int j = 0; j < str[i].Length; j++)
			{
				k++;
				string s = str[i].Substring(j, 1);
				if (hint_val[k - 1] == 0)
				{
					continue;
				}
				c = "Hint" + k.ToString();
				if (!Guessing_name.Contains(c))
				{
					Guessing_name.Add(c);
				}
				else
				{
					continue;
				}
				//둘레표시
				obj = Instantiate(hint_tile1);
				obj.transform.parent = Hint_Pan.transform;
				obj.name = c;
				Array.Resize(ref obj_name, obj_name.Length + 1);
				obj_name[obj_name.Length - 1] = c;
				obj.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(guessingScale * 0.9f, guessingScale * 0.9f);
				obj.transform.localPosition = location[k - 1];
				int n = MainScript.atlas_index(atlas3, "tile0");
				obj.transform.GetComponent<Image>().sprite = atlas3[n];
				obj.GetComponent<Animator>().Play("hint_action");

				n = MainScript.atlas_index(atlas_character, "C_" + s.ToUpper());
				obj.transform.GetChild(0).GetComponent<Image>().sprite = atlas_character[n];
				obj.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(guessingScale * 0.9f, guessingScale * 0.8f);
				if (s.ToUpper() == "J" || s.ToUpper() == "Q")
				{
					obj.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(guessingScale * 0.9f, guessingScale * 0.9f);
				}
				obj.transform.GetChild(0).localPosition = location[k - 1];
				obj.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
					new Vector3(0, 1f, 0);
			}
		}
	}

	/// <summary>
	/// 마지막으로 인수의 여부를 리턴함으로서 단어의 여부를 판단한다.따라서, reset_findWord의
	/// 값 속에 true라는 항목이 만일 존재하는 경우에는 차후 진행이 가능하다는 뜻이고 그렇지 않으면
	/// 진행은 차후의 어떠한 동작에 의해서 더 이상은 수행이 불가능하다는 표식이다.추가목표는
	/// 이러하 경우 최소의 원하지 않는 동작(동작취소, 리셋)을 통해서만 진행이 가능하다는 정보를 제공해주어야 한다는 점이다.
	/// 따라서 말레프 발생조건, 취소버튼 옳지 않은 단어검색이 이루워졌을 때 단어검색을 함으로서 리셋버튼의 좌우 흔들림을 발생되게 하려는 의향이다.
	/// </summary>
	/// <returns></returns>
	private bool word_search()
	{

		//현재 나타나 있는 타일상태에서 조합된 단어가 아직 남아있을 것이라는 가능성을 예측하는 식이다. 이 상태에서 조합이 불가능하다는 경우에는 false를 그렇지 않는 경우에는 true를 되돌려준다.


		string str1 = string.Empty;
		for (int i = 0; i < match_struct.MatchingNumber.Count; i++)
		{
			if (i == 0)
			{
				str1 = (match_struct.MatchingNumber[i] - 1).ToString();
			}
			else
			{
				str1 = str1 + "," + (match_struct.MatchingNumber[i] - 1).ToString();
			}
		}
		// Rebuilds the cell snapshot from the live board. Cleared cells get letterNum -1 and an
		// empty letter, so Find_linkedLetter and the first-letter test skip them.
		Prev_wordData = new struct_Prev_wordData[tileHeight, tileWidth];
		for (int i = 0; i < tileHeight; i++)
		{
			for (int j = 0; j < tileWidth; j++)
			{
				if (tile_arrange[i, j] == 0)
					continue;
				if (tile_names[i, j] == string.Empty)
				{
					Prev_wordData[i, j].letterNum = -1;
					Prev_wordData[i, j].letter = string.Empty;
					continue;
				}
				GameObject obj_tile = Charact_Pan.transform.Find(tile_names[i, j]).gameObject;

				Prev_wordData[i, j].letter = obj_tile.transform.GetComponent<MatchTile>().character1;
				Prev_wordData[i, j].x = j;
				if (j % 2 == 1)
				{
					Prev_wordData[i, j].y = i - 0.5f;
				}
				else
				{
					Prev_wordData[i, j].y = i;
				}
				Prev_wordData[i, j].letterNum = obj_tile.transform.GetComponent<MatchTile>().Number;
				Prev_wordData[i, j].letterType = 1;
				if (tile_arrange[i, j] == 2)
				{
					Prev_wordData[i, j].letterType = 2;
				}
				else if (tile_arrange[i, j] == 3)
				{
					Prev_wordData[i, j].letterType = 3;
				}
			}
		}

		//이작업은 위의 것에 대해서 한 어휘가 찾아지면 코드를 남기는 식이다.   
		Prev_findWords1(Prev_wordData, Guessing_Str);
		// True when at least one target word can still be spelled as a path on the current board;
		// tiles falling between words is not modelled.
		return reset_findWord.Contains("true");
	}
	/// <summary>
	/// 나타나 있는 타일상태에서 어느 어휘가 여러가지 변이를 통해 발견되는 여부를 파악한다. 그러나, 변이의 중간에 타일의 겹침에 의한 낙하조건이 일어나는 경우에 대한 판단은 여기에서 제거해도 무방한 조건이 되겠다.이 조건
	/// 하에서 옛날 반환이 고쳐진다. 한 글자에서 시작한 어휘가 다음글자로 년결되는 때 이전에 조합된 글자모임의 경로에 대한 다음의 글자를 판단하는 조건을 설성해주어야한다.
	/// 왜냐하면 두 글자모임이 동일한 지렁이에 대한 걸음경로가 됨으로서 디프-써취를 하는 구조이다. 이 조건을 설정해주어야 한다.
	/// </summary>
	/// <param name="Prev_matrixData"></param>
	/// <param name="word_vec"></param>
	private void Prev_findWords1(struct_Prev_wordData[,] Prev_matrixData, string[] word_vec)
	{
		// Each target word is tested on its own against the current board, and every path found
		// adds one "true" entry.
		reset_findWord = new List<string>();
		for (int i = 0; i < word_vec.Length; i++)//한 글자에서 볼떄
		{
			resetFindWord(Prev_matrixData, word_vec, i, string.Empty);
		}
	}

	/// <summary>
	/// For each cell holding the word's first letter, Find_linkedLetter collects every adjacent
	/// path that spells the word. Each path's tile numbers are then turned back into letters and
	/// compared. The stored words were lowercased in loading_data, so the comparison with
	/// lowercased letters holds.
	/// </summary>
	private void resetFindWord(struct_Prev_wordData[,] mPrev_wordData, string[] str_word, int wordIndex, string letters)
	{
		string spelled = string.Empty;
		List<int> num_flagVec = new List<int>();
		List<string> stringVec_temp = new List<string>();
		linkedNUM = new List<string>();
		if (MainScript.endflag == null)
		{
			return;
		}
		struct_Prev_wordData[,] uPrev_wordData = new struct_Prev_wordData[tileHeight, tileWidth];
		for (int i = 0; i < tileHeight; i++)
		{
			for (int j = 0; j < tileWidth; j++)
			{
				if (mPrev_wordData[i, j].letter == null)
				{
					continue;
				}

				if (mPrev_wordData[i, j].letter.ToLower() == str_word[wordIndex].ToLower().Trim().Substring(0, 1))
				{
					Find_linkedLetter(mPrev_wordData, str_word[wordIndex], 1, mPrev_wordData[i, j].letterNum.ToString(), i, j);
					stringVec_temp = linkedNUM;
					for (int k = 0; k < stringVec_temp.Count; k++)
					{
						spelled = string.Empty;
						for (int i01 = 0; i01 < tileHeight; i01++)
						{
							for (int j02 = 0; j02 < tileWidth; j02++)
							{
								uPrev_wordData[i01, j02] = mPrev_wordData[i01, j02];
							}
						}
						string[] temp = stringVec_temp[k].Split(',');
						//이 과정은 디프-써취를 찾다가 해가 득되지 않은 경우에, 조합을 지금의 반환에서 끌어오는 경우가 된다.
						for (int i0 = 0; i0 < temp.Length; i0++)
						{
							for (int i1 = 0; i1 < tileHeight; i1++)
							{
								for (int j2 = 0; j2 < tileWidth; j2++)
								{
									if (uPrev_wordData[i1, j2].letter != null && uPrev_wordData[i1, j2].letterNum.ToString() == temp[i0])
									{
										spelled += uPrev_wordData[i1, j2].letter.ToLower();
										num_flagVec.Add(uPrev_wordData[i1, j2].letterNum);
										break;
									}
								}
							}

						}
						if (spelled == str_word[wordIndex])//조합된 글자모임이 현재 단어에 대한 조합된 글자모임과 일치하는 경우이다. 
						{
							reset_findWord.Add("true");
						}
						num_flagVec.Clear();
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves to the next level when the Next label reads "NEXT" or helpflag is set; otherwise it
	/// opens the help panel. It is ignored while the solution is showing, and it saves game data
	/// either way.
	/// </summary>
	public void Next_round()
	{
		if (solution_flag)
		{
			return;
		}

		starParticle = new GameObject[3][];
		starparticle_interval = new float[3][];
		starparticle_timepos = new float[3][];
		starParticle_curve = new AnimationCurve[3][];
		starparticle_vx = new float[3][];
		star_particleflag = false;
		Guessing_name = new List<string>();
		star_alltime = 0;
		if (resetmark.GetComponent<Animation>() != null)//애니메이션을 멈추고 시작한다.
		{
			resetmark.GetComponent<Animation>().Stop();
		}
		narrator.GetComponent<Animator>().runtimeAnimatorController = null;
		Questend.GetComponent<Animator>().runtimeAnimatorController = null;
		if (MainScript != null)
		{
			if (MainScript.SwipeBtn != null)
			{
				MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = null;
			}
		}
		string next_label = Next_Help_txt.GetComponent<Text>().text;
		if (next_label == "NEXT" || helpflag)
		{
			helpflag = false;
			// Unity defers Destroy to the end of the frame, so childCount stays steady during
			// these loops and indices stay valid. Charact_Pan's first child and Hint_Pan's first
			// child are kept.
			for (int i = 0; i < Charact_Back_Pan.transform.childCount; i++)
			{
				Destroy(Charact_Back_Pan.transform.GetChild(i).gameObject);
				Destroy(Charact_Pan.transform.GetChild(i + 1).gameObject);

			}
			for (int i = 0; i < Guessing_Pan.transform.childCount; i++)
			{
				Destroy(Guessing_Pan.transform.GetChild(i).gameObject);
			}
			for (int i = 1; i < Hint_Pan.transform.childCount; i++)
			{
				Destroy(Hint_Pan.transform.GetChild(i).gameObject);
			}
			// Levels step 1 to 5. Block 0 has levels 0 to 2 and every later block 0 to 4. Example:
			// block 0, level 2, levelNum 5 becomes block 1, level 0, levelNum 1.
			MainScript.Round_num++;

			MainScript.current_levelNum++;
			if (MainScript.current_levelNum > 5)
			{
				MainScript.current_level++;

				if (MainScript.current_blockindex == 0)
				{
					if (MainScript.current_level > 2)
					{
						MainScript.current_blockindex += 1;
						MainScript.current_level = 0;
					}
				}
				else if (MainScript.current_level > 4)
				{
					MainScript.current_blockindex += 1;
					MainScript.current_level = 0;
				}

				MainScript.current_levelNum = 1;
			}
			string title = MainScript.title_name[MainScript.current_blockindex] + "-" + MainScript.level_name[MainScript.current_blockindex][MainScript.current_level] + "-Level " + MainScript.current_levelNum;
			levelbackimg_text.GetComponent<Text>().text = title;
			//넓이

			float width = (title.Length + 2) * 0.0273f;
			level_back_img.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f - width / 2, level_back_img.GetComponent<RectTransform>().anchorMin.y);
			level_back_img.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f + width / 2, level_back_img.GetComponent<RectTransform>().anchorMax.y);
			// Round_num is already advanced here, so initial_variable builds the new round.
			initial_variable();
			Play_title.GetComponent<Text>().text = MainScript.level_name[MainScript.current_blockindex][MainScript.current_level] + "-" + MainScript.current_levelNum;
			// While the first level has never been solved, the demo starts at once and the swipe
			// hint slides in.
			if (!MainScript.levflag[0])
			{
				level1_startFlag = true;
				solution_Btn_flag = false;
				MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/swipe");
				MainScript.SwipeBtn.GetComponent<Animator>().Play("swipegoin");
				solutionShow();
				Playdollar_mark.SetActive(true);
				find_Btn.SetActive(true);
			}
			else
			{
				MainScript.SwipeBtn.SetActive(false);
			}
		}
		else
		{
			HelpPanel.SetActive(true);
			HelpBG.GetComponent<Animator>().Play("Helpgoin");
		}
		MainScript.gamedataSave();
	}

	/// <summary>
	/// levelNum 6 is treated as past the last level of a set, so it leads to the set-end panel
	/// instead of another round.
	/// </summary>
	public void Next_Help_Click()
	{
		if (MainScript.current_levelNum == 6)
		{
			Goback();
		}
		else
		{
			Next_round();
		}
		MainScript.sound();
	}

	public void ResetBtn_Click()
	{
		Reset_function();
		MainScript.sound();
	}

	/// <summary>
	/// Puts the board back to its starting layout from the level data: tiles return to reset_pos,
	/// hidden letters show '?' again, found words and undo snapshots are cleared, and bought hints
	/// are redrawn. The move count is not reset here; Dlg_reset zeroes it. Ignored while the
	/// solution is showing.
	/// </summary>
	public void Reset_function()//초기화를 수행하도록 한다.
	{
		//타일 전체를 리셋할 때.
		if (solution_flag)
		{
			return;
		}

		starParticle = new GameObject[3][];
		starparticle_interval = new float[3][];
		starparticle_timepos = new float[3][];
		starParticle_curve = new AnimationCurve[3][];
		starparticle_vx = new float[3][];

		star_particleflag = false;
		Guessing_name = new List<string>();
		star_alltime = 0;
		GameObject reset = GameObject.Find("resetmark");
		if (reset.GetComponent<Animation>() != null)//애니메이션을 멈추고 시작한다.
		{
			reset.GetComponent<Animation>().Stop();

		}
		reset.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
		int n = -1;
		GameObject tile;
		int index = -1;
		string[] temp_str = input_data.levelData[MainScript.Round_num].Split(',');
		for (int i = 0; i < tileHeight; i++)
		{
			for (int j = 0; j < tileWidth; j++)
			{
				index = index + 1;
				tile_arrange[i, j] = Convert.ToInt16(temp_str[index]);
				if (tile_arrange[i, j] == 1 || tile_arrange[i, j] == 2)
				{
					tile_data[i, j] = 1;
				}
				else if (tile_arrange[i, j] == 3)
				{
					tile_data[i, j] = 3;
				}
			}
		}

		// Column-major order matches undo_data.tileName and reset_pos, so tile n goes back to its
		// own start cell.
		for (int j = 0; j < tileWidth; j++)
		{

			for (int i = 0; i < tileHeight; i++)
			{
				if (tile_arrange[i, j] == 0)
					continue;
				n++;
				tile = GameObject.Find(undo_data.tileName[n]);
				tile.transform.localPosition = reset_pos[n];
				tile_names[i, j] = undo_data.tileName[n];
				int n2 = MainScript.atlas_index(atlas3, "tile0");
				tile.transform.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
				tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(0, cellWidth / 100, 0f);
				tile.transform.GetComponent<Image>().sprite = atlas3[n2];
				if (tile_arrange[i, j] == 3)
				{
					n2 = MainScript.atlas_index(atlas_character, "C_QQ");
				}
				else
				{
					n2 = MainScript.atlas_index(atlas_character, "C_" + chatracters[n].ToUpper());
				}

				tile.transform.GetChild(0).GetComponent<Image>().sprite = atlas_character[n2];
				// The entry animation is replayed, except after the solution button has been used.
				if (!solution_Btn_flag)
				{
					tile.GetComponent<Animation>().Play("tileGoin");
				}
			}
		}

		index = -1;
		for (int i = 0; i < tileHeight; i++)
		{
			for (int j = 0; j < tileWidth; j++)
			{
				index = index + 1;
				tile_arrange[i, j] = Convert.ToInt16(temp_str[index]);
				if (tile_arrange[i, j] == 1 || tile_arrange[i, j] == 2)
				{
					tile_data[i, j] = 1;
				}
				else if (tile_arrange[i, j] == 3)
				{
					tile_data[i, j] = 3;
				}
			}
		}
		// Clears every stored undo snapshot of this round before Matching_num goes back to 0.
		for (int i = 0; i < Matching_num; i++)
		{
			undo_data.Undo_data_Remove(tileWidth * tileHeight, i);
		}
		for (int i = 1; i < Hint_Pan.transform.childCount; i++)
		{
			Destroy(Hint_Pan.transform.GetChild(i).gameObject);
		}
		hintBtn_refresh();
		findGuessWord.Clear();
		MatchingLabel.text = string.Empty;
		Mouse_press_flage = false;
		Matching_num = 0;
		Mouse_press_flage = false;
		tile_arrange_flage = false;
		Dlg_next_flag = false;
		Dlg_reset_flag = false;
		Dlg_level_flag = false;
		for (int i = 0; i < GuessedPosVec.Length; i++)
		{
			GuessedPosVec[i] = 0;
			GameObject tile_hint = GameObject.Find("Hint" + (i + 1));
			if (tile_hint != null)
			{
				tile_hint.GetComponent<Animator>().runtimeAnimatorController = null;
				tile_hint.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/hint_animation");
				tile_hint.GetComponent<Animator>().Play("hint_action");
			}

		}
		for (int i = 0; i < wordVec.Length; i++)
		{
			undo_wordVec[i] = 0;
			wordVec[i] = 0;
		}
		display_starmark();
		MainScript.Next_Help_Btn();
		MainScript.gamedataSave();
	}

	/// <summary>
	/// 한 어휘를 검색하고 타일위치가 옮겨졌던 한 걸음을 재현하는 작업이다.
	/// </summary>
	public void Undo_function()
	{
		// Rewinds the latest found word from snapshot Matching_num - 1: occupancy, cell names,
		// tile positions and revealed slots. The slot tiles that word created are destroyed.
		// Ignored while the solution is showing or when nothing has been found.
		int n = -1;
		if (solution_flag)
		{
			return;
		}
		if (Matching_num <= 0)
		{
			return;
		}
		for (int j = 0; j < tileWidth; j++)
		{
			for (int i = 0; i < tileHeight; i++)
			{
				if (tile_arrange[i, j] == 0)
					continue;
				n++;
				tile_data[i, j] = undo_data.tile_pointVal[n, Matching_num - 1];
				tile_names[i, j] = undo_data.data_tileCap[n, Matching_num - 1];
				get_tile = GameObject.Find(undo_data.tileName[n]);
				TweenPosition tp = get_tile.AddComponent<TweenPosition>();
				tp.from = get_tile.transform.localPosition;
				tp.to = undo_data.tile_position[n, Matching_num - 1];
				tp.position = tp.to;
				tp.duration = 0.3f;
				Destroy(get_tile.GetComponent<TweenPosition>(), 0.5f);
				//이 부분이 겹침의 타일의 회전을 해결하기 위한 부분이다.
				get_tile.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
				int s = MainScript.atlas_index(atlas3, "tile0");
				get_tile.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
					new Vector3(0f, cellWidth / 100, 0f);
				get_tile.transform.GetComponent<Image>().sprite = atlas3[s];
				// Cells whose restored occupancy is 3 get the '?' sprite back.
				if (tile_data[i, j] == 3)
				{
					s = MainScript.atlas_index(atlas_character, "C_QQ");
					get_tile.transform.GetChild(0).GetComponent<Image>().sprite = atlas_character[s];
				}
			}
		}
		for (int i = 0; i < characterCount; i++)
		{
			GuessedPosVec[i] = undo_data.GuessedVec[i, Matching_num - 1];
		}
		undo_data.Undo_data_Remove(characterCount, Matching_num - 1);

		string[] temp = findGuessWord[Matching_num - 1];

		for (int i = 0; i < findGuessWord[Matching_num - 1].Length; i++)
		{
			Destroy(GameObject.Find(temp[i]));
		}
		GameObject reset_mark = GameObject.Find("resetmark");
		reset_mark.GetComponent<Animation>().Stop();
		findGuessWord.RemoveAt(Matching_num - 1);
		Matching_num -= 1;
		MainScript.sound();
		for (int i = 0; i < wordVec.Length; i++)
		{
			wordVec[i] = undo_wordVec[i];
		}
	}

	/// <summary>
	/// True only when every letter slot has been revealed. With no letters at all the loop never
	/// runs and the result is false.
	/// </summary>
	private bool Detection_tile_blank()
	{
		//모든 글자칸이 맞춰졌으면 true를 되돌려준다.
		bool blank = false;
		for (int i = 0; i < characterCount; i++)
		{
			if (GuessedPosVec[i] == 0)
			{
				blank = false;
				break;
			}
			blank = true;
		}
		return blank;
	}



	/// <summary>
	/// Copies bought hints from hintflag into Hint_PosVal and draws them. When every hint step is
	/// bought, the buy button and its price mark are hidden and the solution button is shown
	/// instead.
	/// </summary>
	private void hintBtn_refresh()
	{
		if (MainScript.Round_num < 0)
		{
			return;
		}
		if (MainScript.hintflag == null || MainScript.hintflag[MainScript.Round_num] == null)
		{
			return;
		}

		int unhinted = 0;
		int[] temp_hintval = new int[MainScript.hintflag[MainScript.Round_num].Length];
		for (int i = 0; i < temp_hintval.Length; i++)
		{
			if (MainScript.hintflag[MainScript.Round_num][i])
			{
				Hint_PosVal[i] = 1;
			}
			else
			{
				unhinted++;
			}
		}
		if (unhinted == 0)
		{
			solution_btnObj.SetActive(true);

			Playdollar_mark.SetActive(false);
			find_Btn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			find_Btn.GetComponent<Image>().material = null;
			find_Btn.SetActive(false);
		}



		temp_hintval = Get_Guessing_Vec(Hint_pattern, Hint_PosVal);
		Display_Hint_character(Guessing_Str, temp_hintval, Hint_Location);
	}

	/// <summary>
	/// 단어카드의 위치를 철해하는 과정에서 찾아지는 마무위치에 대한 위치벡토르이다.연결된 마무들을 반환한다.
	/// </summary>
	private void Find_linkedLetter(struct_Prev_wordData[,] mPrev_wordData, string word, int m_index, string NumStr, int m_r, int m_c)
	{
		// Depth-first search for the rest of a word. NumStr is the path of tile numbers so far,
		// m_index the next letter to match, and (m_r, m_c) the last cell. Each unused, uncleared
		// cell closer than 1.2 with the right letter extends the path. Full-length paths are added
		// to linkedNUM, which the caller resets first.
		List<string> vec_temp = new List<string>();
		string[] s1 = NumStr.Split(',');
		for (int i = 0; i < s1.Length; i++)
		{
			vec_temp.Add(s1[i]);
		}
		float distance;
		for (int i = 0; i < tileHeight; i++)
		{
			for (int j = 0; j < tileWidth; j++)
			{
				if (vec_temp.Contains(mPrev_wordData[i, j].letterNum.ToString()) || mPrev_wordData[i, j].letterNum == -1)
				{
					continue;
				}
				distance = Mathf.Sqrt(Mathf.Pow(mPrev_wordData[m_r, m_c].x - mPrev_wordData[i, j].x, 2) +
					Mathf.Pow(mPrev_wordData[m_r, m_c].y - mPrev_wordData[i, j].y, 2));
				if (distance < 1.2f)//실수계산상 1로 하지 않았다.
				{
					if (mPrev_wordData[i, j].letter == word.Substring(m_index, 1).ToLower())
					{
						if (word.Length != (m_index + 1))
						{
							Find_linkedLetter(mPrev_wordData, word, m_index + 1,
							NumStr + ',' + mPrev_wordData[i, j].letterNum.ToString(), i, j);
						}
						else
						{
							linkedNUM.Add(NumStr + ',' + mPrev_wordData[i, j].letterNum.ToString());
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 지금의 배치단계에서 발견할 수 있는 어휘들을 선정한다.
	/// </summary>
	/// <param name="word_vec"></param>
	private void Prev_findWords(string[] word_vec)
	{
		// Runs the full solver on the starting board and splits each solution into
		// linkedString[solution, word]. With no solution, linkedString has zero rows.
		M_findWord = new List<string>();
		linkedWordList = new List<string>();
		iterateFindWord(Prev_wordData, word_vec, 0, string.Empty);
		linkedString = new string[M_findWord.Count, Guessing_Str.Length];
		if (M_findWord.Count <= 0)
		{
			return;
		}
		string[] temp;
		for (int i = 0; i < M_findWord.Count; i++)
		{
			temp = M_findWord[i].Split('_');
			for (int j = 0; j < temp.Length; j++)
			{
				linkedString[i, j] = temp[j];
				linkedWordList.Add(temp[j]);
			}
		}
	}

	/// <summary>
	/// 어휘 발견하기 전에 옛날반환을 수정함으로년 두개의 동일한 글자로 시작한 어휘를 별도로 통합한다였다. 이 조건하에서 옛날반환이 수정된다.
	/// 이때 조심성하여야 할 일은 타일을 더욱 검색에 이용하도록 하여야 한다는 점이다. 왜냐하면 옛날 타일은 변이에서 중간에 겹침의 효과를 받는 상황이 발생되지 않음으로서 옚페의 변이를 판별할 수 있다.
	/// 옛날 반환은 옛날 타일의 상태를 통하여 수정되어졌다.
	/// </summary>
	/// <param name="str_word"></param> 
	private void iterateFindWord(struct_Prev_wordData[,] mPrev_wordData, string[] str_word, int wordIndex, string letters)
	{
		// Finds every order-preserving way to clear all target words. For word wordIndex it finds
		// each spelling path, simulates those tiles leaving and the columns falling on a copy, and
		// recurses for the next word. Each path that completes the last word is stored in
		// M_findWord as paths joined by '_', for example "0,2,1_5,6,7". Each recursive call
		// assigns a new list to linkedNUM, so the list held in stringVec_temp is not cleared by
		// the call.
		string spelled = string.Empty;
		List<int> num_flagVec = new List<int>();
		List<string> stringVec_temp = new List<string>();
		linkedNUM = new List<string>();
		int mode = -1;
		if (MainScript.endflag == null)
		{
			return;
		}
		//타일이 갔을 때의 경향을 판리에 이용할 필요가 있다.
		if (MainScript.current_level == MainScript.endflag[MainScript.current_blockindex].Length - 1 && MainScript.up_down[MainScript.current_blockindex])
		{
			mode = 0;
		}
		struct_Prev_wordData[,] uPrev_wordData = new struct_Prev_wordData[tileHeight, tileWidth];
		for (int i = 0; i < tileHeight; i++)
		{
			for (int j = 0; j < tileWidth; j++)
			{
				if (mPrev_wordData[i, j].letter == null)
				{
					continue;
				}

				if (mPrev_wordData[i, j].letter.ToLower() == str_word[wordIndex].ToLower().Trim().Substring(0, 1))
				{
					Find_linkedLetter(mPrev_wordData, str_word[wordIndex], 1, mPrev_wordData[i, j].letterNum.ToString(), i, j);//관계되는 글자를 찾기 시작한다.
					stringVec_temp = linkedNUM;
					for (int k = 0; k < stringVec_temp.Count; k++)
					{
						spelled = string.Empty;
						for (int i01 = 0; i01 < tileHeight; i01++)
						{
							for (int j02 = 0; j02 < tileWidth; j02++)
							{
								uPrev_wordData[i01, j02] = mPrev_wordData[i01, j02];
							}
						}
						string[] temp = stringVec_temp[k].Split(',');
						//이 과정은 디프-써취를 찾다가 해가 득되지 않은 경우에, 조합을 지금의 반환에서 끌어오는 경우가 된다.
						for (int i0 = 0; i0 < temp.Length; i0++)
						{
							for (int i1 = 0; i1 < tileHeight; i1++)
							{
								for (int j2 = 0; j2 < tileWidth; j2++)
								{
									if (uPrev_wordData[i1, j2].letter != null && uPrev_wordData[i1, j2].letterNum.ToString() == temp[i0])
									{
										spelled += uPrev_wordData[i1, j2].letter.ToLower();
										num_flagVec.Add(uPrev_wordData[i1, j2].letterNum);
										break;
									}
								}
							}

						}
						if (spelled == str_word[wordIndex])//조합된 글자모임이 현재 단어에 대한 조합된 글자모임과 일치하는 경우이다.
						{
							int shift = -1;
							int row = 0;
							// This simulates tiles falling after the word's tiles are removed. shift
							// counts the holes so far in the column. Pinned tiles (type 2) stop
							// the count, so tiles above a pin never fall past it. In mode 0 the
							// direction is reversed and shift goes negative.
							for (int j1 = 0; j1 < tileWidth; j1++)
							{
								shift = 0;
								for (int i1 = tileHeight - 1; i1 >= 0; i1--)
								{
									if (mode == -1)
										row = i1;
									else if (mode == 0)
										row = tileHeight - 1 - i1;
									// Normal tiles of the word are removed from the copy and add
									// to the hole count.
									if (num_flagVec.Contains(uPrev_wordData[row, j1].letterNum) && uPrev_wordData[row, j1].letterType == 1)
									{

                                        if (mode == -1)
                                            shift++;
                                        else if (mode == 0)
                                            shift--;
                                        uPrev_wordData[row, j1].letter = null;
										uPrev_wordData[row, j1].letterNum = -1;
										continue;
									}
									if (tile_arrange[row, j1] == 2)//만일에 매듬인경우이다.
									{
										shift = 0;
										continue;
									}
									if (shift != 0)
									{
										// Tiles outside the word, and hidden tiles used by the
										// word (which stay and become normal), move into the cell
										// shift rows away.
										if (!num_flagVec.Contains(uPrev_wordData[row, j1].letterNum) ||//두개의 글자가 서로 다른 경우이다.
													(num_flagVec.Contains(uPrev_wordData[row, j1].letterNum) &&
													uPrev_wordData[row, j1].letterType == 3))////두개의 글자가 그 대칭문자인 경우이다.
										{
											if (uPrev_wordData[row, j1].letterType == 3)//여기서는 대칭관계 문자의 관계가 단어로 사용된 경우이다.
											{
												uPrev_wordData[row, j1].letterType = 1;
											}
											uPrev_wordData[row + shift, j1].letter = uPrev_wordData[row, j1].letter;
											uPrev_wordData[row + shift, j1].letterNum = uPrev_wordData[row, j1].letterNum;
											uPrev_wordData[row + shift, j1].letterType = uPrev_wordData[row, j1].letterType;
											{
												uPrev_wordData[row, j1].letter = null;
												uPrev_wordData[row, j1].letterNum = -1;

											}
										}

									}

								}
							}
							string ch = stringVec_temp[k];
							// Until the last word is placed, the search continues on the fallen
							// copy, carrying the paths found so far.
							if (wordIndex < (str_word.Length - 1))
							{
								num_flagVec.Clear();
								if (wordIndex != 0)
								{
									iterateFindWord(uPrev_wordData, str_word, wordIndex + 1, letters + '_' + ch);
								}
								else
								{
									iterateFindWord(uPrev_wordData, str_word, wordIndex + 1, ch);
								}
							}
							else if (wordIndex != 0)
							{
								M_findWord.Add(letters + '_' + ch);
							}
							else
							{
								M_findWord.Add(ch);
							}
						}

						num_flagVec.Clear();
					}
				}
			}
		}
	}

	/// <summary>
	/// Reveals a found word in its slots. Its first slot is the total length of the words before
	/// it; for example, with "cat,dog,bird" the word "dog" fills slots 3 to 5. The created tile
	/// names are kept in findGuessWord for undo, and each letter pops in with a stagger.
	/// </summary>
	private void display_guessing_word(string str)
	{
		int start = 0;
		int length = str.Length;
		GameObject obj;
		string[] names = new string[str.Length];

		for (int i = 0; i < Guessing_Str.Length; i++)
		{
			if (Guessing_Str[i] == str.ToLower())
			{
				wordVec[i] = 1;
				break;
			}
			else
			{
				start += Guessing_Str[i].Length;
			}
		}
		int letter_index = -1;
		for (int i = start; i < start + length; i++)
		{
			GuessedPosVec[i] = 1;
			letter_index++;
			string letter = str.Substring(letter_index, 1);
			obj = NGUITools.AddChild(Hint_Pan, hint_tile);
			obj.name = "GuessWord" + (i + 1).ToString();
			names[i - start] = obj.name;
			obj.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(guessingScale * 0.9f, guessingScale * 0.9f);
			obj.transform.localPosition = 
				Hint_Location[i];
			int n3 = MainScript.atlas_index(atlas3, "tile0");
			obj.transform.GetComponent<Image>().sprite = atlas3[n3];
			n3 = MainScript.atlas_index(atlas_character, "C_" + letter.ToUpper());
			obj.transform.GetChild(0).GetComponent<Image>().sprite = atlas_character[n3];
			obj.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(guessingScale * 0.9f, guessingScale * 0.8f);
			if (letter.ToUpper() == "J" || letter.ToUpper() == "Q")
			{
				obj.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(guessingScale * 0.9f, guessingScale * 0.9f);
			}
			obj.transform.GetChild(0).localPosition = Hint_Location[i];
			obj.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(0, 1f, 0);
			obj.transform.GetComponent<Image>().color = Color.white;
			obj.AddComponent<Animation>();
			obj.GetComponent<Animation>().AddClip(Guessword_animation(letter_index, str.Length), "GuesswordAnimation");
			obj.GetComponent<Animation>().Play("GuesswordAnimation");
		}
		findGuessWord.Add(names);
	}

	/// <summary>
	/// Starts the help panel's exit animation; Update hides the panel once that animation has moved
	/// it far enough.
	/// </summary>
	public void Help_exit()
	{
		if (HelpPanel.activeSelf)
		{
			HelpBG.GetComponent<Animator>().Play("Helpgoout");
		}
		MainScript.sound();
	}

	/// <summary>
	/// Removes the star particles and plays the dialog's slide-out (the +4 variant after a
	/// hidden-theme unlock). Dlg_next_flag makes Update advance once the dialog is off screen.
	/// </summary>
	public void Dlg_next()
	{
		GameObject Dlg_background = GameObject.Find("Dlg_background");
		for (int i = 0; i < Dlg_background.transform.childCount; i++)
		{
			if (Dlg_background.transform.GetChild(i).name == "star_particle")
			{
				Destroy(Dlg_background.transform.GetChild(i).gameObject);
			}
		}
		star_particleflag = false;

		if (hiddentheme_flag1)
		{
			Dlg_background.GetComponent<Animator>().Play("Dlg_down" + (Star_num + 4).ToString());
			hiddentheme_flag1 = true;
		}
		else
		{
			Dlg_background.GetComponent<Animator>().Play("Dlg_down" + Star_num.ToString());
		}
		Dlg_next_flag = true;
		MainScript.sound();
	}

	/// <summary>
	/// Same slide-out as Dlg_next, but Update resets the board afterwards. The move count is zeroed
	/// so the replay is scored from scratch.
	/// </summary>
	public void Dlg_reset()
	{
		GameObject Dlg_background = GameObject.Find("Dlg_background");
		for (int i = 0; i < Dlg_background.transform.childCount; i++)
		{
			if (Dlg_background.transform.GetChild(i).name == "star_particle")
			{
				Destroy(Dlg_background.transform.GetChild(i).gameObject);
			}
		}
		star_particleflag = false;

		if (hiddentheme_flag1)
		{
			Dlg_background.GetComponent<Animator>().Play("Dlg_down" + (Star_num + 4).ToString());
			hiddentheme_flag1 = true;
		}
		else
		{
			Dlg_background.GetComponent<Animator>().Play("Dlg_down" + Star_num.ToString());
		}
		Dlg_reset_flag = true;
		Mouse_Press_num = 0;
		MainScript.sound();
	}

	/// <summary>
	/// Same slide-out, after which Update hides the dialog and returns to level selection. The move
	/// count is zeroed.
	/// </summary>
	public void Dlg_level()
	{
		GameObject Dlg_background = GameObject.Find("Dlg_background");
		for (int i = 0; i < Dlg_background.transform.childCount; i++)
		{
			if (Dlg_background.transform.GetChild(i).name == "star_particle")
			{
				Destroy(Dlg_background.transform.GetChild(i).gameObject);
			}
		}
		star_particleflag = false;

		if (hiddentheme_flag1)
		{
			Dlg_background.GetComponent<Animator>().Play("Dlg_down" + (Star_num + 4).ToString());
			hiddentheme_flag1 = true;
		}
		else
		{
			Dlg_background.GetComponent<Animator>().Play("Dlg_down" + Star_num.ToString());
		}
		Dlg_level_flag = true;
		Mouse_Press_num = 0;
	}

	/// <summary>
	/// Buys one hint for 25. Below 25 it opens the GetMore panel instead. The first hint step whose
	/// letter is still unrevealed and unbought is marked, and money is only taken while the level
	/// has not been cleared before.
	/// </summary>
	public void Hint_find()
	{
		if (MainScript.Money < 25)
		{
			MainScript.GetMore.SetActive(true);
			MainScript.sound();
			return;
		}
		int unhinted = 0;
		for (int i = 0; i < GuessedPosVec.Length; i++)
		{
			if (GuessedPosVec[Hint_pattern[i]] == 0 && Hint_PosVal[i] == 0)
			{
				Hint_PosVal[i] = 1;
				if (MainScript.hintflag[MainScript.Round_num] == null)
				{
					MainScript.hintflag[MainScript.Round_num] = new bool[Hint_PosVal.Length];
				}
				MainScript.hintflag[MainScript.Round_num][i] = true;
				if(!MainScript.endflag[MainScript.current_blockindex][MainScript.current_level][MainScript.current_levelNum-1])
				MainScript.Money -= 25;
				DollarLabel.text = MainScript.Money.ToString();
				break;
			}
		}
		for (int i = 0; i < GuessedPosVec.Length; i++)
		{
			if (Hint_PosVal[i] == 0)
			{
				unhinted++;
			}
		}
		// Once every hint step is bought, the buy button is replaced by the solution button.
		if (unhinted == 0)
		{
			solution_btnObj.SetActive(true);
			Playdollar_mark.SetActive(false);
			find_Btn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			find_Btn.GetComponent<Image>().material = null;
			find_Btn.SetActive(false);
		}

		int[] temp_hintval = Get_Guessing_Vec(Hint_pattern, Hint_PosVal);
		Display_Hint_character(Guessing_Str, temp_hintval, Hint_Location);
		MainScript.PlayProcess.GetComponent<Animator>().runtimeAnimatorController = null;
		MainScript.PlayProcess.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/doganimation");
		MainScript.PlayProcess.GetComponent<Animator>().Play("dollar");
		MainScript.sound();
	}

	/// <summary>
	/// Orders letters for hinting by position within each word, across all words. Example
	/// "cat,dog,bird" (offsets 0, 3, 6) gives [0,3,6,1,4,7,2,5,8,9]: first letters, then second
	/// letters, and only bird has a fourth.
	/// </summary>
	private int[] Get_HintPattern(string[] str)
	{
		int[] temp_length = new int[str.Length];
		int n = 0;
		int maxLength = 0;
		for (int i = 0; i < str.Length; i++)
		{
			temp_length[i] = str[i].Length;
			if (maxLength < temp_length[i])
			{
				maxLength = temp_length[i];
			}
			n += temp_length[i];

		}
		int[] hintPattern = new int[n];
		int m = -1;
		for (int j = 0; j < maxLength; j++)//매개변수의 길이만큼의 내부 패딩시이다.
		{
			int offset = 0;
			for (int i = 0; i < str.Length; i++)//어휘의 길이만큼의 외부 패딩시이다.
			{
				if (temp_length[i] > j)
				{
					m++;
					hintPattern[m] = offset + j;
				}
				offset += temp_length[i];
			}
		}
		return hintPattern;
	}

	/// <summary>
	/// Turns bought hint steps into a per-letter vector; for example, steps 0 and 1 of the pattern
	/// above mark letters 0 and 3.
	/// </summary>
	private int[] Get_Guessing_Vec(int[] HintPattern, int[] Hint_PosVal)
	{
		int[] gVec = new int[Hint_PosVal.Length];
		for (int i = 0; i < Hint_PosVal.Length; i++)
		{
			if (Hint_PosVal[i] == 1)
			{
				gVec[HintPattern[i]] = 1;
			}
		}
		return gVec;
	}


	/// <summary>
	/// Creates the end-of-round praise sprite named "marksVal" that Update watches. n from 0 to 8
	/// picks the sprite, with some choices resized or flipped, and rflag picks the animation.
	/// </summary>
	private void Display_markTopic(int n, bool rflag)
	{
		GameObject obj;
		obj = NGUITools.AddChild(Charact_Pan, markTopic);
		obj.name = "marksVal";
		string sprite_name = string.Empty;
		if (n == 0)
		{
			sprite_name = "awesome";
		}
		else if (n == 1)
		{
			sprite_name = "just fantastic";
			obj.GetComponent<RectTransform>().Rotate(new Vector3(0f, 180f, 90f));
			obj.GetComponent<RectTransform>().sizeDelta = new Vector2(180, 400); 
		}
		else if (n == 2)
		{
			sprite_name = "terrific";
			obj.GetComponent<RectTransform>().sizeDelta = new Vector2(350f, 100f);
		}
		else if (n == 3)
		{
			sprite_name = "goodjob";
			obj.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 350f);
			obj.GetComponent<RectTransform>().Rotate(new Vector3(0f, 180f, 90f));
		}
		else if (n == 4)
		{
			sprite_name = "super";
			obj.GetComponent<RectTransform>().sizeDelta = new Vector2(270f, 90f);
		}
		else if (n == 5)
		{
			sprite_name = "well done";
		}
		else if (n == 6)
		{
			sprite_name = "thumbs";
			obj.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 400);
			obj.GetComponent<RectTransform>().Rotate(new Vector3(0f, 180f, 90f));
		}
		else if (n == 7)
		{
			sprite_name = "wordcrush";
			obj.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 400);
			obj.GetComponent<RectTransform>().Rotate(new Vector3(0f, 180f, 90f));
		}
		else if(n == 8)
		{
			sprite_name = "Nicework";
			obj.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 400);
			obj.GetComponent<RectTransform>().Rotate(new Vector3(0f, 180f, 90f));
		}

		n = MainScript.atlas_index(atlas1, sprite_name);
		obj.transform.GetComponent<Image>().sprite = atlas1[n];
		if (rflag)
		{
			obj.GetComponent<Animator>().Play("rounding_end");
		}
		else
		{
			obj.GetComponent<Animator>().Play("rounding_end1");
		}
	}

	/// <summary>
	/// Spawns 20 to 24 particles around star backing num1; Random.Range with int bounds excludes
	/// the upper value. Positions are redrawn until Setinheart accepts them, and each particle gets
	/// a lifetime of 0.2 to 0.8 s and its own height curve.
	/// </summary>
	private void star_particle(int index, float alltime, int num1)
	{
		int num = UnityEngine.Random.Range(20, 25);
		starParticle[index] = new GameObject[num];
		starparticle_interval[index] = new float[num];
		starparticle_timepos[index] = new float[num];
		starparticle_vx[index] = new float[num];
		starParticle_curve[index] = new AnimationCurve[num];
		GameObject obj;
		obj = GameObject.Find("Dlg_background");

		for (int i = 0; i < starParticle[index].Length; i++)
		{
			starParticle[index][i] = new GameObject();
			starParticle[index][i].transform.parent = obj.transform;
			starParticle[index][i].name = "star_particle";
			starParticle[index][i].AddComponent<Image>();
			starParticle[index][i].GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite/particle");
			Vector3 temp = star_obj1[num1].GetComponent<RectTransform>().localPosition;
			float temp1 = UnityEngine.Random.Range(-100.0f, 100.0f);
			float temp2 = UnityEngine.Random.Range(-20.0f, 100.0f);
			while (!Setinheart(temp1, temp2 + 20))
			{
				temp1 = UnityEngine.Random.Range(-100.0f, 100.0f);
				temp2 = UnityEngine.Random.Range(-20.0f, 100.0f);
			}
			starParticle[index][i].GetComponent<RectTransform>().localPosition = new Vector3(temp.x + temp1, temp.y + temp2, 0f);

			starParticle[index][i].GetComponent<RectTransform>().sizeDelta = new Vector2(10f, 10f);
			starParticle[index][i].GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite/particle");
			starparticle_interval[index][i] = UnityEngine.Random.Range(0.2f, 0.8f);
			starparticle_timepos[index][i] = alltime;
			//과녁점(destination)을 계산한다.
			starParticlecurve_create(index, starParticle[index][i].GetComponent<RectTransform>().localPosition,
				starparticle_interval[index][i], i);
		}
	}

	/// <summary>
	/// Builds a rise, hover and fall curve. With h = 3/7 of the lifetime and a = 300/h², the
	/// particle rises by exactly vy by t_y = v0y/a, holds for a third of the remaining span, and
	/// reaches y -200 at the root of the quadratic (plus 0.1 s). Example: lifetime 0.7 and vy 100
	/// give a ≈ 3333, v0y ≈ 816.5 and t_y ≈ 0.245. Random.Range(-2, 2) returns -2 to 1, so half the
	/// particles move left.
	/// </summary>
	private void starParticlecurve_create(int index, Vector2 pos, float time, int num)
	{
		float vx = UnityEngine.Random.Range(100.0f, 150.0f);
		float vy = UnityEngine.Random.Range(100.0f, 150.0f);
		int num0 = UnityEngine.Random.Range(-2, 2);
		if (num0 < 0)
		{
			vx = -vx;
		}
		float h = time * 3.0f / 7;
		float destination = -200f - pos.y;
		float a = 300.0f / h / h;
		float v0y = Mathf.Sqrt(2.0f * a * vy);
		float _a = a / 2.0f / Mathf.Pow(vx, 2.0f);
		float _b = -v0y / Mathf.Abs(vx);
		float _c = -Mathf.Abs(destination);

		float destination_x = (-_b + Mathf.Sqrt(Mathf.Pow(_b, 2.0f) - 4.0f * _a * _c)) / 2.0f / _a / Mathf.Abs(vx)+0.1f;
		float t_y = v0y / a;
		Keyframe[] keyframes = new Keyframe[]
		{
			new Keyframe(0, pos.y),
			new Keyframe(t_y, v0y*v0y/a/2.0f+pos.y),
			new Keyframe(t_y + (destination_x - t_y) / 3.0f, v0y*v0y/a/2.0f+pos.y),
			new Keyframe(destination_x, -200f)
		};
		starParticle_curve[index][num] = new AnimationCurve(keyframes);
		starparticle_vx[index][num] = vx;
	}

	/// <summary>
	/// Moves each live particle: x by vx per second, y from its curve. It grows 1.3 to 1.5 times a
	/// frame until its scale passes 8. After 3/7 of its lifetime it fades and speeds up sideways by
	/// half. It is destroyed once its lifetime is over, with later stars offset by 0.3 s per index.
	/// </summary>
	private void update_starParticle(int index, float delta, float alltime)
	{
		for (int j = 0; j < starParticle[index].Length; j++)
		{
			if (starParticle[index][j] == null)
				continue;

			float temp_alltime = alltime - starparticle_timepos[index][j];
            temp_alltime +=  0.3f * index;
            if (temp_alltime >= starparticle_interval[index][j])
			{
				Destroy(starParticle[index][j]);
				starParticle[index][j] = null;
				starparticle_vx[index][j] = 0;
				starParticle_curve[index][j] = null;
			}
			else
			{
				float x = starParticle[index][j].GetComponent<RectTransform>().localPosition.x + delta * starparticle_vx[index][j];
				float y = starParticle_curve[index][j].Evaluate(alltime);
				Vector3 scale = starParticle[index][j].GetComponent<RectTransform>().localScale;
				float grow = UnityEngine.Random.Range(1.3f, 1.5f);
				if (temp_alltime >= starparticle_interval[index][j] * 3 / 7)
				{
					grow = UnityEngine.Random.Range(0.9f, 1.0f);
					starParticle[index][j].GetComponent<Image>().color = new Color(1, 1, 1,
						starParticle[index][j].GetComponent<Image>().color.a * UnityEngine.Random.Range(0.8f, 0.93f));
					x += delta * starparticle_vx[index][j] * 0.5f;
				}
				if (scale.x > 8)
				{
					grow = 1;
				}

				starParticle[index][j].GetComponent<RectTransform>().localPosition = new Vector3(x, y, 0f);
				starParticle[index][j].GetComponent<RectTransform>().localScale = new Vector3(scale.x * grow, scale.y * grow, 1f);
				starParticle[index][j].GetComponent<RectTransform>().Rotate(0f, 0f, 15.0f);
			}
		}
	}

	/// <summary>
	/// Accepts points above the V of |2x/3| and less than 100 above it; for example, at x 30 any y
	/// between 20 and 120 passes.
	/// </summary>
	private bool Setinheart(float x, float y)
	{
		//xx/a/a+yy/b/b>1은 타원이고
		//a/a*(yy-b)*(yy-b)+xx=1은 하트식이다.
		//a=2/3, b=100
		if (y > Mathf.Abs(x * 2.0f / 3.0f) && y - 100 < Mathf.Abs(x * 2.0f / 3.0f))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Launches 30 bursts of 2 or 3 coloured particles on the level-end panel. Burst i is delayed
	/// by i/15 s through its clip. gameMenu is then told to start its firework timer.
	/// </summary>
	private void firework_create()
	{
		for (int i = 0; i < 30; i++)
		{
			int num = UnityEngine.Random.Range(2, 4);
			GameObject[] objvec = new GameObject[num];
			for (int j = 0; j < objvec.Length; j++)
			{
				objvec[j] = new GameObject();
				objvec[j].transform.parent = MainScript.LevelEndPanel.transform;
				objvec[j].name = "fire_particle";
				objvec[j].AddComponent<Image>();
				int n = MainScript.atlas_index(atlas0, "fireparticle");
				objvec[j].GetComponent<Image>().sprite = atlas0[n];
				int num1 = UnityEngine.Random.Range(1, 5);
				Color col;
				col = new Color();
				if (num1 == 1)
				{
					col = Color.red;
				}
				if (num1 == 2)
				{
					col = Color.blue;
				}
				if (num1 == 3)
				{
					col = Color.yellow;
				}
				if (num1 == 4)
				{
					col = Color.green;
				}
				if (num1 == 5)
				{
					col = Color.magenta;
				}
				objvec[j].GetComponent<Image>().color = col;
				objvec[j].GetComponent<Image>().preserveAspect = true;
				objvec[j].GetComponent<RectTransform>().sizeDelta = new Vector2(10f, 10f);
				objvec[j].AddComponent<Animation>();
				objvec[j].GetComponent<Animation>().AddClip(firework(i), "fire");
				objvec[j].GetComponent<Animation>().Play("fire");
			}
		}
		MainScript.fireworkflag = true;
		MainScript.fireworktime = 0f;
	}

	/// <summary>
	/// Each particle waits at the top edge until nn * 2/30 s, then falls over 20 steps of 0.1 s by
	/// 0.1 * tmpss per step, drifting up to 30 per step toward the side it started on. Example: nn
	/// 15 starts falling at 1.0 s and ends at 3.0 s.
	/// </summary>
	private AnimationClip firework(int nn)
	{
		AnimationClip tmp_clip = new AnimationClip();
		tmp_clip.legacy = true;

		Keyframe[] keyframes_y = new Keyframe[22];
		Keyframe[] keyframes_x = new Keyframe[22];
		keyframes_x[0] = new Keyframe(0, UnityEngine.Random.Range(-MainScript.width / 2f, MainScript.width / 2f));
		keyframes_y[0] = new Keyframe(0, (MainScript.height / 2f) + 10);
		keyframes_x[1] = new Keyframe(nn * 2f / 30f, UnityEngine.Random.Range(-MainScript.width / 2f + 40, MainScript.width / 2f - 40));
		keyframes_y[1] = new Keyframe(nn * 2f / 30f, (MainScript.height / 2f) + 10);
		float tmpss= UnityEngine.Random.Range(MainScript.height / 2f - 40, MainScript.height / 2f + 20);
		float gh = MainScript.height / 2.0f;
		for (int i = 2; i < keyframes_y.Length; i++)
		{
			keyframes_y[i] = new Keyframe(nn * 2f / 30f + (i - 1f) * 2f / 20f, gh - (i - 1f) * 2f / 20f * tmpss);
			if (keyframes_x[0].value > 0)
			{
				keyframes_x[i] = new Keyframe(nn * 2f / 30f + (i - 1f) * 2f / 20f, keyframes_x[i - 1].value + UnityEngine.Random.Range(0f, 30f));
			}
			else
			{
				keyframes_x[i] = new Keyframe(nn * 2f / 30f + (i - 1f) * 2f / 20f, keyframes_x[i - 1].value + UnityEngine.Random.Range(-30f, 0f));
			}
		}
		AnimationCurve curve_y = new AnimationCurve(keyframes_y);
		AnimationCurve curve_x = new AnimationCurve(keyframes_x);

		tmp_clip.SetCurve("", typeof(Transform), "localPosition.x", curve_x);
		tmp_clip.SetCurve("", typeof(Transform), "localPosition.y", curve_y);

		return tmp_clip;
	}

	/// <summary>
	/// Finishes a level set. With a "NEXT" label it returns straight to level selection. Otherwise
	/// it fills and animates the level-end panel: the last level of a block shows the block bonus
	/// and fireworks, and the panel animation is chosen from the rate flag and open_F. It then
	/// saves and plays the end sound.
	/// </summary>
	private void Goback()
	{
		Dlg_next_flag = false;
		Dlg_panel.SetActive(false);
		GameObject next_txt = GameObject.Find("Next_Help_txt");
		if (next_txt.GetComponent<Text>().text == "NEXT")
		{
			MainScript.PlayReturnBtn_click();
			return;
		}

		MainScript.LevelEndPanel.SetActive(true);
		MainScript.Awesomesprite.SetActive(true);
		MainScript.NextThemeBtn.SetActive(true);
		MainScript.RatethemeBtn.SetActive(true);
		MainScript.GetThemeBtn.SetActive(true);
		GameObject cup_txt = GameObject.Find("LevelEndplaycup_txt1");
		cup_txt.GetComponent<Text>().text = MainScript.Money.ToString();
		GameObject dollar_img = GameObject.Find("LevelEnddollar_img");
		dollar_img.GetComponent<Animator>().Play("levelEnddollar_stop");
		MainScript.LevelEndPanel.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/Levelpanel_animation");
		GameObject title_txt = GameObject.Find("LevelEndTitle");
		title_txt.GetComponent<Text>().text = MainScript.level_name[MainScript.current_blockindex][MainScript.current_level] + " Clear!";

		int bi = MainScript.current_blockindex;
		int cl = MainScript.current_level;
		bool lastLevel = cl == MainScript.endflag[bi].Length - 1;
		bool open_flag = MainScript.open_F();
		GameObject bonus_txt = GameObject.Find("GetThemeBtn_Text");
		GameObject awesome_txt = GameObject.Find("AwesomeText");
		string panel_anim;

		if (lastLevel)
		{
			bonus_txt.GetComponent<Text>().text = theme_bonus(bi);
		}
		else if (!MainScript.rateflag || open_flag)
		{
			bonus_txt.GetComponent<Text>().text = "+30";
		}

		if (!MainScript.rateflag)
		{
			if (open_flag)
			{
				awesome_txt.GetComponent<Text>().text = "You'v unlocked\na " + MainScript.level_name[bi][cl + 1] + " Package!";
				panel_anim = "LevelPanelGoin4";
			}
			else if (lastLevel)
			{
				panel_anim = "LevelPanelGoin3";
			}
			else
			{
				panel_anim = "LevelPanelGoin1";
			}
		}
		else
		{
			if (open_flag)
			{
				awesome_txt.GetComponent<Text>().text = "You'v unlocked\na " + MainScript.level_name[bi + 1][cl] + " Package!";
				panel_anim = "LevelPanelGoin5";
			}
			else if (lastLevel)
			{
				panel_anim = "LevelPanelGoin2";
			}
			else
			{
				awesome_txt.GetComponent<Text>().text = "You'v unlocked\na " + MainScript.level_name[bi + 1][cl] + " Package!";
				panel_anim = "LevelPanelGoin";
			}
		}
		MainScript.LevelEndPanel.GetComponent<Animator>().Play(panel_anim);
		if (lastLevel)
		{
			firework_create();
		}

		MainScript.gamedataSave();
		GameObject obj;
		AudioSource audio;
		try
		{
			obj = GameObject.Find("level_end_sound");
			audio = obj.GetComponent<AudioSource>();
			audio.clip = Resources.Load<AudioClip>("AudioClip/gameover");
			obj.AddComponent<AudioListener>();
			audio.playOnAwake = true;
			audio.Play();
		}
		catch
		{
			obj = new GameObject();
			obj.name = "level_end_sound";
			obj.AddComponent<AudioSource>();
			audio = obj.GetComponent<AudioSource>();
			audio.clip = Resources.Load<AudioClip>("AudioClip/gameover");
			obj.AddComponent<AudioListener>();
			audio.playOnAwake = true;
			audio.Play();
		}
	}

	/// <summary>
	/// Block bonus bands: below 11 gives +40, below 22 +60, below 31 +80, below 39 +100, anything
	/// else +120; for example, block 25 gives +80.
	/// </summary>
	private string theme_bonus(int blockindex)
	{
		if (blockindex < 11)
			return "+40";
		if (blockindex < 22)
			return "+60";
		if (blockindex < 31)
			return "+80";
		if (blockindex < 39)
			return "+100";
		return "+120";
	}

	/// <summary>
	/// Exact string match against the solution word's zero-based tile indices.
	/// </summary>
	private bool ContainCharact_SolutionWord(string[] PrivStr, string findCharact)
	{
		for (int i = 0; i < PrivStr.Length; i++)
		{
			if (PrivStr[i] == findCharact)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Starts the solution pointer on solution row 0. A board with any word already found is reset
	/// first, because the stored solution assumes the starting layout. In first-level demo mode the
	/// solution flags stay off and Update's demo runs instead.
	/// </summary>
	public void solutionShow()
	{
		if (solution_Btn_flag)
			return;

		bool reset_flag = false;
		for (int i = 0; i < GuessedPosVec.Length; i++)
		{
			if (GuessedPosVec[i] == 1)
			{
				reset_flag = true;
				break;
			}
		}
		if (reset_flag)
		{
			Reset_function();
		}

		if (!MainScript.levflag[0])//최초자동완성
		{
			
			solution_Btn_flag = false;
		}
		else
		{
			solution_flag = true;
			solutionSub_flag = true;

			solution_Btn_flag = true;
		}
		

		//해법 감지
		solutionObj.SetActive(true);
		solutionWordCharact = linkedString[0, 0].Split(',');
		tilePositions = new Vector3[solutionWordCharact.Length];
		for (int i0 = 0; i0 < solutionWordCharact.Length; i0++)
		{
			GameObject tile_obj = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[i0]) + 1));
			tilePositions[i0] = tile_obj.transform.localPosition;
		}
		SolutionAnimation(tilePositions);
	}

	/// <summary>
	/// Flies a particle outward from the point (-288, 305) to three times its starting offset
	/// within 0.2 to 0.3 s and scales it up 5 to 7 times. It then follows the parabola a(x - b)² +
	/// c from MainScript.firecurve. The object is destroyed at the last keyframe time.
	/// </summary>
	private AnimationClip wordlistcompletion_firework(Vector2 pos, GameObject obj)
	{
		AnimationClip tmp_clip = new AnimationClip();
		tmp_clip.legacy = true;

		Keyframe[] keyframes_x = new Keyframe[42];
		Keyframe[] keyframes_y = new Keyframe[42];
		Keyframe[] keyframes_scaley = new Keyframe[42];
		Keyframe[] keyframes_scalex = new Keyframe[42];

		keyframes_x[0] = new Keyframe(0, pos.x);
		keyframes_y[0] = new Keyframe(0, pos.y);
		keyframes_scalex[0] = new Keyframe(0, 1);
		keyframes_scaley[0] = new Keyframe(0, 1);
		float x_mid = pos.x + (pos.x + 288) * 2;
		float y_mid = pos.y + (pos.y - 305) * 2;
		float goinTime = UnityEngine.Random.Range(0.2f, 0.3f);
		float speed_x = (x_mid - keyframes_x[0].value) / goinTime / 1.5f;
		float speed_y = (y_mid - keyframes_y[0].value) / goinTime / 2.5f;
		float a = speed_y / 0.25f;
		keyframes_x[1] = new Keyframe(goinTime, x_mid);
		keyframes_y[1] = new Keyframe(goinTime, y_mid);
		float scaleAll = UnityEngine.Random.Range(5f, 7f);
		keyframes_scalex[1] = new Keyframe(goinTime, scaleAll);
		keyframes_scaley[1] = new Keyframe(goinTime, scaleAll);
		keyframes_y[1].outTangent = Mathf.Atan((y_mid - keyframes_y[0].value)/ (x_mid - keyframes_x[0].value)) * 180 / Mathf.PI;
		keyframes_x[1].inTangent= Mathf.Atan((y_mid - keyframes_y[0].value) / (x_mid - keyframes_x[0].value)) * 180 / Mathf.PI;
		keyframes_y[1].inTangent = Mathf.Atan((y_mid - keyframes_y[0].value) / (x_mid - keyframes_x[0].value)) * 180 / Mathf.PI;
		keyframes_x[1].outTangent = Mathf.Atan((y_mid - keyframes_y[0].value) / (x_mid - keyframes_x[0].value))*180/ Mathf.PI ;

		Vector2 p1 = new Vector2(x_mid, y_mid);
		Vector2 p2 = new Vector2(x_mid + 0.25f * speed_x, y_mid + a * 0.5f*0.5f/2);
		Vector2 p3 = new Vector2(x_mid + 0.5f * speed_x, y_mid);
		Vector3 abc = MainScript.firecurve(p1, p2, p3);
		float end=UnityEngine.Random.Range(0.5f,0.8f) ;
		float time_flag = end / (keyframes_x.Length - 2);
		for (int i = 2; i < keyframes_x.Length; i++)
		{		
			keyframes_x[i] = new Keyframe(goinTime + time_flag * (i - 1), x_mid + speed_x * (time_flag * (i - 1)));
			keyframes_y[i] = new Keyframe(goinTime + time_flag * (i - 1), abc.x * Mathf.Pow((keyframes_x[i].value - abc.y), 2) + abc.z);
			keyframes_scalex[i] = new Keyframe(goinTime, scaleAll);
			keyframes_scaley[i] = new Keyframe(goinTime, scaleAll);
		}
		AnimationCurve curve_y = new AnimationCurve(keyframes_x);
		AnimationCurve curve_x = new AnimationCurve(keyframes_y);
		AnimationCurve curve_scaley = new AnimationCurve(keyframes_scaley);
		AnimationCurve curve_scalex = new AnimationCurve(keyframes_scalex);
		tmp_clip.SetCurve("", typeof(Transform), "localPosition.x", curve_y);
		tmp_clip.SetCurve("", typeof(Transform), "localPosition.y", curve_x);
		tmp_clip.SetCurve("", typeof(Transform), "localScale.x", curve_scalex);
		tmp_clip.SetCurve("", typeof(Transform), "localScale.y", curve_scaley);
		Destroy(obj, keyframes_x[keyframes_x.Length - 1].time);
		return tmp_clip;
	}

	/// <summary>
	/// Spawns 25 to 39 particles near (-288, 305). Indices above num/3 and below 2num/3 go out at
	/// 65 degrees, those above 2num/3 straight up, and the rest at 5 degrees.
	/// </summary>
	private void wordlistcompletion_particle()
	{
		int num = UnityEngine.Random.Range(25,40);
		GameObject[] objvec = new GameObject[num];
		for (int i = 0; i < objvec.Length; i++)
		{
			objvec[i] = new GameObject();
			objvec[i].transform.parent = MainScript.PlayProcess.transform;
			objvec[i].name = "wordlistcompletion";
			objvec[i].AddComponent<Image>();
			objvec[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("sprite/particle");
			Vector3 vpos = new Vector3(0, 0, 0);
			float angle = 5;
			
            if(i>num/3 && i < num * 2f / 3f) {
                angle = 65;
            }
			else if (i > num * 2f / 3f)
			{
				angle = 90;
			}
			if (angle != 90)
			{
				vpos.x = UnityEngine.Random.Range(20f, 50f);
				vpos.y = Mathf.Tan(angle / 180 * Mathf.PI) * vpos.x + UnityEngine.Random.Range(-5f, 5f);
			}
			else
			{
				vpos.x = UnityEngine.Random.Range(20f, 25f);
				vpos.y = UnityEngine.Random.Range(20f, 50f);
			}
			vpos.x += -288f;
			vpos.y += 305f;
			objvec[i].GetComponent<RectTransform>().localPosition = vpos;
			objvec[i].GetComponent<RectTransform>().sizeDelta = new Vector2(10f, 10f);
			objvec[i].AddComponent<Animation>();
			objvec[i].GetComponent<Animation>().AddClip(wordlistcompletion_firework(vpos, objvec[i]), "wordlistcompletion");
			objvec[i].GetComponent<Animation>().Play("wordlistcompletion");
		}
	}

	/// <summary>
	/// Sets the extra button's mark to the open or closed sprite using extrword_open for the
	/// current level. When extrastarflag shows the set has just opened, it also plays the
	/// completion sound and particles and lets Update spin them.
	/// </summary>
	private void extramark_change()
	{
		if (MainScript.Round_num < 0)
		{
			return;
		}
		GameObject extra_mark = GameObject.Find("extra_mark");
		GameObject extraBtn = GameObject.Find("extraBtn");
		extraBtn.GetComponent<Animator>().runtimeAnimatorController = null;
		bool open_flag = MainScript.extrword_open(MainScript.current_blockindex, MainScript.current_level, MainScript.current_levelNum - 1);
		if (open_flag)
		{
			int n = MainScript.atlas_index(atlas0, "extraword");
			extra_mark.GetComponent<Image>().sprite = atlas0[n];
			extra_mark.GetComponent<RectTransform>().sizeDelta = new Vector2(47f, 51f);
			extra_mark.transform.localEulerAngles = new Vector3(0f, 180f, 90f);
			if (extrastarflag)
			{
				GameObject obj = GameObject.Find("wordlistcompletion");
				if (obj == null)
				{
					obj = new GameObject();
					obj.name = "wordlistcompletion";
					obj.AddComponent<AudioSource>();
				}
				AudioSource audio = obj.GetComponent<AudioSource>();
				audio.clip = Resources.Load<AudioClip>("AudioClip/wordlistcompletion");
				obj.AddComponent<AudioListener>();
				audio.playOnAwake = true;
				audio.Play();
				extrastarflag = false;
				wordlistcompletion_particle();
				wordlistcompleteflag = true;
			}
		}
		else
		{
			int n = MainScript.atlas_index(atlas0, "extraword1");
			extra_mark.GetComponent<Image>().sprite = atlas0[n];
			extra_mark.GetComponent<RectTransform>().sizeDelta = new Vector2(51f, 47f);
			extra_mark.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		extraBtn.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/extraBtn");
	}

	/// <summary>
	/// Requests an interstitial ad whenever current_levelNum is a multiple of 3, 0 included. For
	/// positive level numbers it then lights as many front stars as starflag stores, plus the extra
	/// mark for 4.
	/// </summary>
	private void display_starmark()
	{
		if (MainScript.current_levelNum % 3 == 0)
		{
			AdmobController.instance.ShowInterstitial();
		}
		if (MainScript.current_levelNum <= 0)
		{
			return;
		}
		int star = MainScript.starflag[MainScript.current_blockindex][MainScript.current_level][MainScript.current_levelNum - 1];
		for (int i = 0; i < 4; i++)
		{
			FrontStar_obj[i].SetActive(false);
		}
		FrontStar_obj1[0].SetActive(false);
		for (int i = 0; i < star; i++)
		{
			FrontStar_obj[i].SetActive(true);
		}
		if (star == 4)
		{
			FrontStar_obj1[0].SetActive(true);
		}
	}

	/// <summary>
	/// A press during the first-level demo stops it: the swipe hint is sent out, the pointer
	/// hidden, and each lit demo tile restored. level1_mouseDownflag starts the idle timer that
	/// restarts the demo.
	/// </summary>
	public void get_mouseDown()
	{
		if (!MainScript.levflag[0] && level1_startFlag)
		{
			level1_mouseDownflag = true;
			level1_startFlag = false;
			interval_t = 0;
			level1_index = 0;
			int n = MainScript.atlas_index(atlas3, "tile0");
			string s1 = "0,2,1";
			solutionWordCharact = s1.Split(',');
			solutionObj.GetComponent<Animation>().Stop();

			if (MainScript != null)
			{
				if (MainScript.SwipeBtn.GetComponent<RectTransform>().anchorMin.y == 0.85f)
				{
					MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = null;
					MainScript.SwipeBtn.GetComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("Animation/swipe");
					MainScript.SwipeBtn.GetComponent<Animator>().Play("swipegoout");
				}
			}
				solutionObj.SetActive(false);
			
			for (int i = 0; i < 3; i++)
			{
				if (level1_vec[i] == 0)
				{
					continue;
				}
				GameObject tile_sole = GameObject.Find("tiles" + (Convert.ToInt16(solutionWordCharact[i]) + 1));

				tile_sole.GetComponent<RectTransform>().sizeDelta = new Vector2(cellWidth, cellHeight);
				float width = tile_sole.GetComponent<RectTransform>().sizeDelta.x;

				tile_sole.GetComponent<RectTransform>().position =
					new Vector3(
					tile_sole.GetComponent<RectTransform>().position.x,
					tile_sole.GetComponent<RectTransform>().position.y + width / 100,
					0f);
				tile_sole.GetComponent<RectTransform>().localEulerAngles =
					new Vector3(0, 0, 0);
				tile_sole.transform.GetChild(0).GetComponent<RectTransform>().localEulerAngles =
					new Vector3(0, 0, 0);
				tile_sole.transform.GetChild(0).GetComponent<RectTransform>().localPosition =
					new Vector3(0f, 7f, 0f);

				tile_sole.transform.GetComponent<Image>().sprite = atlas3[n];
				tile_sole.transform.GetChild(1).gameObject.SetActive(false);
				level1_vec[i] = 0;
			}
		}
	}

	/// <summary>
	/// Star 0's particles start at time 0, star 1's after 0.25 s and star 2's after 0.5 s, each
	/// only if Star_num earns it. For four stars, groups 1 and 2 spawn at backings 2 and 1.
	/// </summary>
	private void stars_animation(float allttime, float deltatime)
	{
		if (allttime == 0)
		{
			star_particle(0, allttime, 0);
		}

		else
		{
			update_starParticle(0, deltatime, allttime);
		}

		if (Star_num != 4)
		{
			if (Star_num > 1)
			{
				if (allttime > 0.25 &&  starParticle[1] == null)
				{
					star_particle(1, allttime, 1);
				}
				else if (allttime > 0.25 && starParticle[1] != null)
				{
					update_starParticle(1, deltatime, allttime-0.25f);
				}
			}
			if (Star_num > 2 )
			{
				if (allttime > 0.5 && starParticle[2] == null)
				{
					star_particle(2, allttime, 2);
				}
				else if (allttime > 0.5 && starParticle[2] != null)
				{
					update_starParticle(2, deltatime, allttime-0.5f);
				}
			}
			
		}
		else
		{
			if (allttime > 0.25 && starParticle[1] == null)
			{
				star_particle(1, allttime, 2);
			}
			else if (allttime > 0.25 && starParticle[1] != null)
			{
				update_starParticle(1, deltatime, allttime - 0.25f);
			}
			if (allttime > 0.5 && starParticle[2] == null)
			{
				star_particle(2, allttime, 1);
			}
			else if (allttime > 0.5 && starParticle[2] != null)
			{
				update_starParticle(2, deltatime, allttime - 0.5f);
			}
		}
	}

	/// <summary>
	/// Throws a tile off the board. The maths always puts the peak at t = 0.4 s, num_v above the
	/// start (v0y = 5 * num_v, aggy = 12.5 * num_v), and the landing below the screen at 1.2 s.
	/// Horizontal speed is 40 to 150 either way.
	/// </summary>
	private AnimationClip Tile_animation(Vector3 pos)
	{
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;
		float num_h = UnityEngine.Random.Range(40.0f, 150.0f);
		float num_v = UnityEngine.Random.Range(10.0f * MainScript.height / 960, 500.0f * MainScript.height / 960);
		float aggv = 0.4f;
		int num0 = UnityEngine.Random.Range(-2, 2);
		if (num0 < 0)
		{
			num_h = -num_h;
		}
		float end_y = -1060f * MainScript.height / 960f - pos.y;
		float aggy = 2 * num_v / Mathf.Pow(aggv, 2);
		float v0y = Mathf.Sqrt(2.0f * aggy * num_v);
		float t = v0y / aggy;
		Keyframe[] k1 = new Keyframe[3];
		k1[0] = new Keyframe(0, pos.y);
		k1[1] = new Keyframe(t, v0y * v0y / aggy / 2.0f + pos.y);
		k1[2] = new Keyframe(3 * t, end_y);
		AnimationCurve curve = new AnimationCurve(k1);
		Keyframe[] k2 = new Keyframe[2];
		k2[0] = new Keyframe(0, pos.x);
		k2[1] = new Keyframe(3 * t, pos.x + num_h * 3 * t);
		AnimationCurve curve1 = new AnimationCurve(k2);
		clip.SetCurve("", typeof(Transform), "localPosition.x", curve1);
		clip.SetCurve("", typeof(Transform), "localPosition.y", curve);
		return clip;
	}

	/// <summary>
	/// The pointer visits each position once per second, 60 right and 30 up from the tile centre,
	/// holds on the last for two seconds and loops. pos must not be empty.
	/// </summary>
	private void SolutionAnimation(Vector3[] pos)
	{
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;
		Keyframe[] k1 = new Keyframe[pos.Length + 2];
		Keyframe[] k2 = new Keyframe[pos.Length + 2];
		for (int i = 0; i < pos.Length; i++)
		{
			k1[i] = new Keyframe(i, pos[i].y + 30);
		}
		k1[pos.Length] = new Keyframe(pos.Length, pos[pos.Length - 1].y + 30);
		k1[pos.Length + 1] = new Keyframe(pos.Length + 1, pos[pos.Length - 1].y + 30);
		AnimationCurve curve = new AnimationCurve(k1);
		for (int i = 0; i < pos.Length; i++)
		{
			k2[i] = new Keyframe(i, pos[i].x + 60);
		}
		k2[pos.Length] = new Keyframe(pos.Length, pos[pos.Length - 1].x + 60);
		k2[pos.Length + 1] = new Keyframe(pos.Length + 1, pos[pos.Length - 1].x + 60);
		AnimationCurve curve1 = new AnimationCurve(k2);
		clip.SetCurve("", typeof(Transform), "localPosition.x", curve1);
		clip.SetCurve("", typeof(Transform), "localPosition.y", curve);

		solutionObj.AddComponent<Animation>();
		solutionObj.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		solutionObj.GetComponent<Animation>().AddClip(clip, "SolutionAnimation");
		solutionObj.GetComponent<Animation>().Play("SolutionAnimation");

	}

	/// <summary>
	/// A 0.3 s horizontal shake of 20 units each way around px.
	/// </summary>
	private AnimationClip GuessPanel_animation(float px)
	{
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;
		Keyframe[] k1 = new Keyframe[5];
		k1[0] = new Keyframe(0, px);
		k1[1] = new Keyframe(0.05f, px - 20);
		k1[2] = new Keyframe(0.15f, px + 20);
		k1[3] = new Keyframe(0.27f, px - 10);
		k1[4] = new Keyframe(0.3f, px);
		AnimationCurve curve = new AnimationCurve(k1);
		clip.SetCurve("", typeof(Transform), "localPosition.x", curve);
		return clip;
	}

	/// <summary>
	/// Letter index pops in at index * 0.9 / length s; for example, with length 3 the third letter
	/// starts at 0.6 s. Width settles 0.3 s after it starts; height settles one letter gap later.
	/// </summary>
	private AnimationClip Guessword_animation(int index, int length)
	{
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;
		Keyframe[] k1 = new Keyframe[5];
		Keyframe[] k2 = new Keyframe[5];
		float timeGap = 0.9f / length;//한 문자당 잠간
		float start = index * timeGap;
		k1[0] = new Keyframe(0f, 0);
		k1[1] = new Keyframe(start, 0);
		k1[2] = new Keyframe(start + 0.01f, 1);
		k1[3] = new Keyframe(start + 0.1f, 1.4f);
		k1[4] = new Keyframe(start + 0.3f, 1);
		k2[0] = new Keyframe(0f, 0);
		k2[1] = new Keyframe(start, 0);
		k2[2] = new Keyframe(start + 0.01f, 1);
		k2[3] = new Keyframe(start + timeGap / 3f, 1.4f);
		k2[4] = new Keyframe(start + timeGap, 1);
		AnimationCurve curve = new AnimationCurve(k1);
		AnimationCurve curve1 = new AnimationCurve(k2);
		clip.SetCurve("", typeof(Transform), "localScale.x", curve);
		clip.SetCurve("", typeof(Transform), "localScale.y", curve1);
		return clip;
	}

	/// <summary>
	/// The tile holds at fpos until too, then flies to lpos at 1500 units/s, arriving at alltime;
	/// for example, 750 units with alltime 0.8 gives too = 0.3.
	/// </summary>
	private AnimationClip charaterGoin_animation(float alltime, Vector2 fpos, Vector2 lpos)
	{
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;
		Keyframe[] k1 = new Keyframe[3];
		Keyframe[] k2 = new Keyframe[3];
		float spd = 1500f;
		float too = alltime - Mathf.Sqrt(Mathf.Pow(lpos.x - fpos.x, 2f) + Mathf.Pow(lpos.y - fpos.y, 2f)) / spd;
		k1[0] = new Keyframe(0, fpos.x);
		k1[1] = new Keyframe(too, fpos.x);
		k1[2] = new Keyframe(alltime, lpos.x);
		k2[0] = new Keyframe(0, fpos.y);
		k2[1] = new Keyframe(too, fpos.y);
		k2[2] = new Keyframe(alltime, lpos.y);
		AnimationCurve curve = new AnimationCurve(k1);
		AnimationCurve curve1 = new AnimationCurve(k2);
		clip.SetCurve("", typeof(Transform), "localPosition.x", curve);
		clip.SetCurve("", typeof(Transform), "localPosition.y", curve1);
		return clip;
	}

	/// <summary>
	/// Falling tiles in a column wait index * 0.1 * gas s, then take gas * 0.15 s; for example, the
	/// second moved tile dropping two cells starts at 0.2 s and lands at 0.5 s.
	/// </summary>
	private AnimationClip tile_move(Vector3 fpos, float ly, int gas, int index)
	{
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;

		float delay = index * 0.1f * gas;
		float spd = gas * 0.15f;
		Keyframe[] k1 = new Keyframe[3];
		Keyframe[] k2 = new Keyframe[2];
		k1[0] = new Keyframe(0f, fpos.y);
		k1[1] = new Keyframe(delay, fpos.y);
		k1[2] = new Keyframe(delay + spd, ly);
		AnimationCurve curve = new AnimationCurve(k1);
		clip.SetCurve("", typeof(Transform), "localPosition.y", curve);
		k2[0] = new Keyframe(0, fpos.x);
		k2[1] = new Keyframe(delay + spd, fpos.x);
		AnimationCurve curve1 = new AnimationCurve(k2);
		clip.SetCurve("", typeof(Transform), "localPosition.x", curve1);
		return clip;
	}

	/// <summary>
	/// Letter index slides to x -350. The step is 2/(length+1) s capped at 0.25, and each letter
	/// starts half a step after the previous one. Example: 5 letters use 0.25 s steps, so letter 3
	/// runs from 0.375 to 0.625 s and is then destroyed.
	/// </summary>
	private AnimationClip extraWordHiden(Vector3 fpos, int index, int length,GameObject obj)
	{
		float interval_time = 2.0f / (length+1);
		if (interval_time > 0.25f)
			interval_time = 0.25f;
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;
		Keyframe[] k1 = new Keyframe[3];
		Keyframe[] k2 = new Keyframe[3];
		k1[0] = new Keyframe(index * interval_time / 2, fpos.y);
		k1[1] = new Keyframe(index * interval_time / 2 + interval_time / 5, fpos.y);
		k1[2] = new Keyframe(index * interval_time / 2 + interval_time, fpos.y);

		AnimationCurve curve = new AnimationCurve(k1);//y

		k2[0] = new Keyframe(index * interval_time / 2, fpos.x);
		k2[1] = new Keyframe(index * interval_time / 2 + interval_time / 5, fpos.x);
		k2[2] = new Keyframe(index * interval_time / 2 + interval_time, -350f);

		AnimationCurve curve1 = new AnimationCurve(k2);//x

		
		clip.SetCurve("", typeof(Transform), "localPosition.y", curve);
		clip.SetCurve("", typeof(Transform), "localPosition.x", curve1);
		Destroy(obj, index * interval_time / 2 + interval_time);
		return clip;
	}

}

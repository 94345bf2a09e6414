using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The GameSystem script: the structure of blocks, levels and rounds, the player's position and progress (kept
/// with PlayerPrefs), and the menu that opens the play screen.
/// </summary>
public class gameMenu : MonoBehaviour
{
	public string[] title_name;
	public string[][] level_name;
	public bool[] up_down;

	public int current_blockindex;
	public int current_level;
	public int current_levelNum;
	public int Round_num;

	public int[][][] starflag;
	public int[][][] star_value;
	public int[][][] pretimes;
	public bool[][][] endflag;
	public bool[][][] flashflag;
	public bool[][][][] extrawordflag;
	public bool[][] hintflag;
	public bool[] hiddenflag;
	public bool[] levflag;
	public int Money;
	public int fingers;
	public int[] Quest_state;
	public float[] Quest_rectx;
	public float[] Quest_recty;

	public bool soundflag;
	public bool stuckflag;
	public bool friendflag;
	public bool rateflag;
	public bool fireflash;
	public bool fireworkflag;
	public float fireworktime;
	public bool[] pageflag;

	public int width;
	public int height;
	public Sprite[] atlas0;

	public GameObject MenuPanel;
	public GameObject SwipeBtn;
	public GameObject PlayHiddenBtn;
	public GameObject PlayProcess;
	public GameObject GetMore;
	public GameObject LevelEndPanel;
	public GameObject Awesomesprite;
	public GameObject NextThemeBtn;
	public GameObject RatethemeBtn;
	public GameObject GetThemeBtn;
	public GameObject ExtraPageview;
	public ScrollPage1 ExtraScroll;

	private bool saveflag;

	void Awake()
	{
		width = Screen.width;
		height = Screen.height;
		atlas0 = Resources.LoadAll<Sprite>("sprite/atlas0");

		title_name = new string[] { "Animals", "Food" };
		level_name = new string[][]
		{
			new string[] { "Pets", "Farm", "Wild" },
			new string[] { "Fruit", "Baking", "Drinks", "Veggies", "Sweets" }
		};
		// On the last level of block 1 the tiles fall upward.
		up_down = new bool[] { false, true };

		int rounds = 0;
		starflag = new int[title_name.Length][][];
		star_value = new int[title_name.Length][][];
		pretimes = new int[title_name.Length][][];
		endflag = new bool[title_name.Length][][];
		flashflag = new bool[title_name.Length][][];
		extrawordflag = new bool[title_name.Length][][][];
		for (int i = 0; i < title_name.Length; i++)
		{
			int levels = level_name[i].Length;
			starflag[i] = new int[levels][];
			star_value[i] = new int[levels][];
			pretimes[i] = new int[levels][];
			endflag[i] = new bool[levels][];
			flashflag[i] = new bool[levels][];
			extrawordflag[i] = new bool[levels][][];
			for (int j = 0; j < levels; j++)
			{
				starflag[i][j] = new int[5];
				star_value[i][j] = new int[5];
				pretimes[i][j] = new int[5];
				endflag[i][j] = new bool[5];
				flashflag[i][j] = new bool[5];
				extrawordflag[i][j] = new bool[5][];
			}
			rounds += levels * 5;
		}
		hintflag = new bool[rounds][];
		hiddenflag = new bool[title_name.Length];
		levflag = new bool[1];
		pageflag = new bool[5];

		Quest_state = new int[40];
		Quest_rectx = new float[40];
		Quest_recty = new float[40];
		for (int i = 0; i < Quest_rectx.Length; i++)
		{
			// Quests are spaced by the step gameScript moves a completed one past each other quest.
			Quest_rectx[i] = i * (0.021f + 0.0034f);
			Quest_recty[i] = i * (0.021f + 0.0034f);
		}

		current_levelNum = 1;
		Money = 100;
		soundflag = true;

		saveflag = false;
		gamedata_io();
	}

	void Update()
	{
		if (!fireworkflag)
		{
			return;
		}
		fireworktime += Time.deltaTime;
		// The fireworks of a block's last level last 4 seconds.
		if (fireworktime >= 4f)
		{
			for (int i = 0; i < LevelEndPanel.transform.childCount; i++)
			{
				if (LevelEndPanel.transform.GetChild(i).name == "fire_particle")
				{
					Destroy(LevelEndPanel.transform.GetChild(i).gameObject);
				}
			}
			fireworkflag = false;
			fireworktime = 0f;
		}
	}

	public int atlas_index(Sprite[] atlas, string name)
	{
		for (int i = 0; i < atlas.Length; i++)
		{
			if (atlas[i].name == name)
			{
				return i;
			}
		}
		return -1;
	}

	public void Next_Help_Btn()
	{
		GameObject next_txt = GameObject.Find("Next_Help_txt");
		if (endflag[current_blockindex][current_level][current_levelNum - 1])
		{
			next_txt.GetComponent<Text>().text = "NEXT";
		}
		else
		{
			next_txt.GetComponent<Text>().text = "HELP";
		}
	}

	public void PlayHiddenBtn_view(int blockindex)
	{
		hiddenflag[blockindex] = true;
	}

	/// <summary>
	/// The hidden theme of a block, its last level, opens once every round of its other levels is ended.
	/// </summary>
	public bool hiddentheme_open(int blockindex)
	{
		for (int i = 0; i < endflag[blockindex].Length - 1; i++)
		{
			if (!all_flagged(endflag[blockindex][i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when every word of the round, listed and bonus, has been found. The flags hold the listed words
	/// first, then the bonus words, and are made when the round is first asked for.
	/// </summary>
	public bool extrword_open(int bn, int cl, int cln)
	{
		if (extrawordflag[bn][cl][cln] == null)
		{
			inputData_class data = PlayProcess.GetComponent<gameScript>().input_data;
			extrawordflag[bn][cl][cln] = new bool[data.matchingData[Round_num].Split(',').Length + data.extra_words[Round_num].Length];
		}
		return all_flagged(extrawordflag[bn][cl][cln]);
	}

	private bool all_flagged(bool[] flags)
	{
		for (int i = 0; i < flags.Length; i++)
		{
			if (!flags[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The extra-words pages of the current level, one a round: pages 0 and 1 are built now, the others as the
	/// player pages on.
	/// </summary>
	public void extraScroll_initial()
	{
		ExtraScroll.pages = 5;
		pageflag = new bool[5];
		for (int i = 0; i < ExtraScroll.content.childCount; i++)
		{
			Destroy(ExtraScroll.content.GetChild(i).gameObject);
		}
		extraScroll_Create(0);
		extraScroll_Create(1);
		pageflag[0] = true;
		pageflag[1] = true;
		ExtraScroll.initial();
		ExtraScroll._pageIndex = 0;
		ExtraScroll.GotoPage(0);
	}

	/// <summary>
	/// Lays the bonus words found in round `page` of the current level on that page.
	/// </summary>
	public void extraScroll_Create(int page)
	{
		gameScript game = PlayProcess.GetComponent<gameScript>();
		int round = Round_num - (current_levelNum - 1) + page;
		bool[] flags = extrawordflag[current_blockindex][current_level][page];
		if (flags == null)
		{
			return;
		}
		string[] extra_words = game.input_data.extra_words[round];
		int listed = game.input_data.matchingData[round].Split(',').Length;
		int n = 0;
		for (int i = 0; i < extra_words.Length; i++)
		{
			if (!flags[listed + i])
			{
				continue;
			}
			GameObject obj = NGUITools.AddChild(ExtraScroll.content.gameObject, game.extraPrefab);
			obj.name = "extraword";
			obj.GetComponent<Text>().text = extra_words[i].ToUpper();
			obj.transform.localPosition = new Vector3(page * 420f * width / 640f,
				-n * obj.GetComponent<RectTransform>().sizeDelta.y, 0f);
			n++;
		}
	}

	/// <summary>
	/// Quest 6 is met by inviting a friend, quest 9 by getting stuck, and every other quest i by 10 * (i + 1) swipes.
	/// </summary>
	public bool Quest_flag(int index)
	{
		if (index == 6)
		{
			return friendflag;
		}
		if (index == 9)
		{
			return stuckflag;
		}
		return fingers >= 10 * (index + 1);
	}

	/// <summary>
	/// The number of levels whose five rounds are all ended.
	/// </summary>
	public int endflag_num(bool[][][] endflag)
	{
		int num = 0;
		for (int i = 0; i < endflag.Length; i++)
		{
			for (int j = 0; j < endflag[i].Length; j++)
			{
				if (all_flagged(endflag[i][j]))
				{
					num++;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// True when the level just cleared opened the next level of its block: all its rounds are ended and the
	/// next level is a regular one, not the block's last (hidden) level.
	/// </summary>
	public bool open_F()
	{
		return all_flagged(endflag[current_blockindex][current_level]) &&
			current_level + 1 < level_name[current_blockindex].Length - 1;
	}

	/// <summary>
	/// (a, h, k) of the parabola y = a (x - h)^2 + k through the three points.
	/// </summary>
	public Vector3 firecurve(Vector2 p1, Vector2 p2, Vector2 p3)
	{
		float denom = (p1.x - p2.x) * (p1.x - p3.x) * (p2.x - p3.x);
		float a = (p3.x * (p2.y - p1.y) + p2.x * (p1.y - p3.y) + p1.x * (p3.y - p2.y)) / denom;
		float b = (p3.x * p3.x * (p1.y - p2.y) + p2.x * p2.x * (p3.y - p1.y) + p1.x * p1.x * (p2.y - p3.y)) / denom;
		float c = (p2.x * p3.x * (p2.x - p3.x) * p1.y + p3.x * p1.x * (p3.x - p1.x) * p2.y + p1.x * p2.x * (p1.x - p2.x) * p3.y) / denom;
		return new Vector3(a, -b / (2 * a), c - b * b / (4 * a));
	}

	public void gamedataSave()
	{
		saveflag = true;
		gamedata_io();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Writes the progress and position with PlayerPrefs when saving; else reads them back over the values set
	/// in Awake, which stay where nothing was saved.
	/// </summary>
	private void gamedata_io()
	{
		for (int i = 0; i < title_name.Length; i++)
		{
			for (int j = 0; j < level_name[i].Length; j++)
			{
				for (int k = 0; k < 5; k++)
				{
					string key = "_" + i + "_" + j + "_" + k;
					starflag[i][j][k] = prefs("starflag" + key, starflag[i][j][k]);
					star_value[i][j][k] = prefs("star_value" + key, star_value[i][j][k]);
					pretimes[i][j][k] = prefs("pretimes" + key, pretimes[i][j][k]);
					endflag[i][j][k] = prefs("endflag" + key, endflag[i][j][k]);
					flashflag[i][j][k] = prefs("flashflag" + key, flashflag[i][j][k]);
					extrawordflag[i][j][k] = prefs("extrawordflag" + key, extrawordflag[i][j][k]);
				}
			}
			hiddenflag[i] = prefs("hiddenflag_" + i, hiddenflag[i]);
		}
		for (int i = 0; i < hintflag.Length; i++)
		{
			hintflag[i] = prefs("hintflag_" + i, hintflag[i]);
		}
		for (int i = 0; i < Quest_state.Length; i++)
		{
			Quest_state[i] = prefs("Quest_state_" + i, Quest_state[i]);
			Quest_rectx[i] = prefs("Quest_rectx_" + i, Quest_rectx[i]);
			Quest_recty[i] = prefs("Quest_recty_" + i, Quest_recty[i]);
		}
		levflag[0] = prefs("levflag", levflag[0]);
		Money = prefs("Money", Money);
		fingers = prefs("fingers", fingers);
		soundflag = prefs("soundflag", soundflag);
		stuckflag = prefs("stuckflag", stuckflag);
		friendflag = prefs("friendflag", friendflag);
		rateflag = prefs("rateflag", rateflag);
		current_blockindex = prefs("current_blockindex", current_blockindex);
		current_level = prefs("current_level", current_level);
		current_levelNum = prefs("current_levelNum", current_levelNum);
		Round_num = prefs("Round_num", Round_num);
	}

	private int prefs(string key, int value)
	{
		if (saveflag)
		{
			PlayerPrefs.SetInt(key, value);
		}
		return PlayerPrefs.GetInt(key, value);
	}

	private float prefs(string key, float value)
	{
		if (saveflag)
		{
			PlayerPrefs.SetFloat(key, value);
		}
		return PlayerPrefs.GetFloat(key, value);
	}

	private bool prefs(string key, bool value)
	{
		return prefs(key, value ? 1 : 0) == 1;
	}

	/// <summary>
	/// A flag array as a string of 0s and 1s; an array not made yet is the empty string.
	/// </summary>
	private bool[] prefs(string key, bool[] value)
	{
		string str = string.Empty;
		for (int i = 0; value != null && i < value.Length; i++)
		{
			str += value[i] ? "1" : "0";
		}
		if (saveflag)
		{
			PlayerPrefs.SetString(key, str);
		}
		str = PlayerPrefs.GetString(key, str);
		if (str == string.Empty)
		{
			return null;
		}
		bool[] flags = new bool[str.Length];
		for (int i = 0; i < str.Length; i++)
		{
			flags[i] = str[i] == '1';
		}
		return flags;
	}

	public void sound()
	{
		if (soundflag)
		{
			GetComponent<AudioSource>().Play();
		}
	}

	public void PlayReturnBtn_click()
	{
		PlayProcess.SetActive(false);
		LevelEndPanel.SetActive(false);
		MenuPanel.SetActive(true);
		gamedataSave();
		sound();
	}

	/// <summary>
	/// The menu's Play: the current round starts through gameScript's own Next_round, which steps the position
	/// on by one. While the solution pointer runs, Next_round does nothing, so the round on the board goes on.
	/// </summary>
	public void PlayBtn_click()
	{
		MenuPanel.SetActive(false);
		PlayProcess.SetActive(true);
		gameScript game = PlayProcess.GetComponent<gameScript>();
		if (!game.solution_flag)
		{
			Round_num--;
			current_levelNum--;
			game.helpflag = true;
			game.Next_round();
		}
		sound();
	}
}

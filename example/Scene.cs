// The engine's part, done here because Unity can't run: it builds the scene that the game's scripts look up
// (no scene file), runs frames, plays the end state of the Animator states the scripts wait on (the Animator
// controllers are art that doesn't ship), and passes a player's swipes, clicks and drags on.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
	public const float FrameSeconds = 0.1f;

	public static gameMenu Menu { get; private set; }
	public static gameScript Game { get; private set; }
	static GameObject canvas;
	static GameObject board;

	/// <summary>Clears the engine, builds the scene and runs its first frame, in which every Awake and Start runs.</summary>
	public static void Load()
	{
		Engine.Clear();
		Node("EventSystem", null).AddComponent<EventSystem>();
		GameObject system = Node("GameSystem", null);
		Menu = system.AddComponent<gameMenu>();
		system.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("AudioClip/click");
		canvas = Node("Canvas", null);
		GameObject prefabs = Node("Prefabs", null);
		prefabs.SetActive(false);

		// The play screen, under the menu. Its Start reads the level data.
		GameObject play = Node("PlayProcess", canvas);
		Game = play.AddComponent<gameScript>();
		play.AddComponent<AudioSource>();
		play.AddComponent<Animator>();
		Game.Charact_Back_Pan = Node("Charact_Back_Pan", play);
		board = Game.Charact_Pan = Node("Charact_Pan", play);
		Node("Charact_Pan_fixed", board);
		Game.Guessing_Pan = Node("Guessing_Pan", play);
		Game.Hint_Pan = Node("Hint_Pan", play);
		Node("Hint_Pan_fixed", Game.Hint_Pan);
		Game.matchingPan = Node("matchingPan", play);
		Game.MatchingLabel = Label("MatchingLabel", play);
		Game.DollarLabel = Label("DollarLabel", play);
		Label("Play_title", play);
		Label("levelbackimg_text", Picture("level_back_img", play));
		Label("Next_Help_txt", play);
		Label("cup_txt", play);
		Picture("Playdollar_binmark", play);
		Picture("playfind_btn", play);
		Picture("StarMark4", play);
		for (int i = 1; i <= 4; i++) Picture("stMark" + i, play);
		Picture("resetmark", play).AddComponent<Animation>().AddClip(Spin(), "resetRotation");
		Animated("narrator", play);
		Animated("Questend", play);
		Picture("extra_mark", Animated("extraBtn", play));
		Game.solutionObj = Animated("solution", play);
		Game.solutionObj.AddComponent<Animation>();
		Game.solution_btnObj = Picture("solution_btn", play);
		Game.solutionFlashObj = Animated("solutionFlash", play);
		Menu.SwipeBtn = Animated("SwipeBtn", play);
		Menu.PlayHiddenBtn = Picture("PlayHiddenBtn", play);
		Menu.PlayProcess = play;
		Menu.ExtraScroll = Node("ScrollPage1", play).AddComponent<ScrollPage1>();
		Menu.ExtraScroll.content = (RectTransform)Node("ExtraContent", Menu.ExtraScroll.gameObject).transform;
		Menu.ExtraPageview = Label("ExtraPageview", play).gameObject;
		GameObject help = Node("HelpPanel", play);
		RectTransform helpBackground = (RectTransform)Animated("HelpBackground", help).transform;
		helpBackground.anchorMin = new Vector2(0, 1f);
		helpBackground.anchorMax = new Vector2(1, 1.435f);
		Label("HelpText", helpBackground.gameObject, "Swipe across neighbouring tiles to spell the words.");
		Game.Dlg_panel = Node("Dlg_panel", play);
		GameObject dialog = Animated("Dlg_background", Game.Dlg_panel);
		dialog.transform.localPosition = new Vector3(0, -1000, 0);
		Label("Dlg_title", dialog);
		Label("HiddenView_content", dialog);
		for (int i = 1; i <= 4; i++) Picture("DLGstar" + i, dialog);
		for (int i = 1; i <= 4; i++) Picture("DLGstar" + i + "_1", dialog);
		Game.Move_count_lbl = Label("Move_count_lbl", dialog);
		Game.PreviewRecord_count_lbl = Label("PreviewRecord_count_lbl", dialog);

		// The menu, over the play screen: Play and the theme pages.
		Menu.MenuPanel = Node("MenuPanel", canvas);
		Label("PlayBtn", Menu.MenuPanel, "PLAY");
		ScrollPage themes = Node("ScrollPage", Menu.MenuPanel).AddComponent<ScrollPage>();
		themes.content = (RectTransform)Node("ThemeContent", themes.gameObject).transform;
		themes.content.sizeDelta = new Vector2(1600, 600);
		for (int i = 1; i <= 4; i++) Picture("Point" + i, Menu.MenuPanel);

		Menu.GetMore = Node("GetMore", canvas);
		Label("GetMoreText", Menu.GetMore, "Get more coins");
		Menu.GetMore.SetActive(false);
		Menu.LevelEndPanel = Animated("LevelEndPanel", canvas);
		Menu.Awesomesprite = Picture("Awesomesprite", Menu.LevelEndPanel);
		Menu.NextThemeBtn = Picture("NextThemeBtn", Menu.LevelEndPanel);
		Menu.RatethemeBtn = Picture("RatethemeBtn", Menu.LevelEndPanel);
		Menu.GetThemeBtn = Picture("GetThemeBtn", Menu.LevelEndPanel);
		Label("GetThemeBtn_Text", Menu.GetThemeBtn);
		Label("LevelEndplaycup_txt1", Menu.LevelEndPanel);
		Animated("LevelEnddollar_img", Menu.LevelEndPanel);
		Label("LevelEndTitle", Menu.LevelEndPanel);
		Label("AwesomeText", Menu.LevelEndPanel);
		Menu.LevelEndPanel.SetActive(false);

		GameObject toast = Node("Toast", canvas);
		toast.AddComponent<Toast>();
		Label("ToastMessage", toast).gameObject.SetActive(false);
		Node("getMouse_position", null).AddComponent<getMouse_position>();
		Node("OneSignal", null).AddComponent<OneSignalScript>();

		// Prefabs, kept under an inactive root as a scene keeps its templates.
		Game.matchItemPrefab = Picture("tile", prefabs);
		Game.matchItemPrefab.AddComponent<MatchTile>();
		Picture("letter", Game.matchItemPrefab);
		Picture("highlight", Game.matchItemPrefab).SetActive(false);
		Game.tileBack = Picture("tileBack", prefabs);
		Game.GuessingBack = Picture("GuessingBack", prefabs);
		Game.hint_tile = Picture("hint_tile", prefabs);
		Picture("letter", Game.hint_tile);
		Game.hint_tile1 = Animated("hint_tile1", prefabs);
		Picture("letter", Game.hint_tile1);
		Game.markTopic = Animated("markTopic", prefabs);
		Game.hidenCharact = Label("hidenCharact", prefabs).gameObject;
		Game.hidenCharact.GetComponent<RectTransform>().sizeDelta = new Vector2(40, 40);
		Game.extraPrefab = Label("extraPrefab", prefabs).gameObject;
		Game.extraPrefab.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 40);

		Run(FrameSeconds);
	}

	/// <summary>
	/// Runs frames for the given seconds. After each, the Animator states that the scripts wait on reach their
	/// end: the praise sprite rises to y 1300, the dialog slides in to y 0 or out below y -999, the help panel
	/// slides out. The states also show and hide two texts: HiddenView_content in the dialog's hidden-theme
	/// states (numbered 5 to 8), AwesomeText in the level-end panel's unlock states. A hidden text has its Text
	/// turned off, so that the scripts' GameObject.Find still finds it.
	/// </summary>
	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += FrameSeconds)
		{
			Engine.Frame(FrameSeconds);
			GameObject praise = GameObject.Find("marksVal");
			if (praise && (praise.GetComponent<Animator>().state ?? "").StartsWith("rounding_end"))
			{
				praise.transform.localPosition = new Vector3(0, 1300, 0);
			}
			GameObject dialog = GameObject.Find("Dlg_background");
			string state = dialog ? dialog.GetComponent<Animator>().state : null;
			if (state != null && state.StartsWith("Dlg"))
			{
				dialog.transform.localPosition = new Vector3(0, state.StartsWith("Dlg_down") ? -1000 : 0, 0);
				dialog.transform.Find("HiddenView_content").GetComponent<Text>().enabled = state[state.Length - 1] >= '5';
			}
			string panel = Menu.LevelEndPanel.GetComponent<Animator>().state;
			if (panel != null && panel.StartsWith("LevelPanelGoin"))
			{
				Menu.LevelEndPanel.transform.Find("AwesomeText").GetComponent<Text>().enabled =
					panel == "LevelPanelGoin" || panel.EndsWith("4") || panel.EndsWith("5");
			}
			GameObject help = GameObject.Find("HelpBackground");
			if (help && help.GetComponent<Animator>().state == "Helpgoout")
			{
				help.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.05f);
			}
		}
	}

	/// <summary>
	/// A finger over tiles: pointer down on the first, enter on each next one, up at the end, as the EventSystem
	/// sends them; the mouse position follows the finger, in screen pixels from the bottom left. All the tiles are
	/// looked up first, so a swipe that names a tile not on the board sends nothing.
	/// </summary>
	public static void Swipe(params int[] numbers)
	{
		MatchTile[] tiles = numbers.Select(Tile).ToArray();
		PointerEventData e = new PointerEventData(GameObject.Find("EventSystem").GetComponent<EventSystem>());
		MatchTile first = tiles[0];
		first.OnPointerDown(e);
		for (int i = 1; i < tiles.Length; i++) tiles[i].OnPointerEnter(e);
		MatchTile last = tiles[tiles.Length - 1];
		Input.mousePosition = last.transform.position + new Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0);
		first.OnPointerUp(e);
	}

	/// <summary>The tile of that number on the screen.</summary>
	public static MatchTile Tile(int number)
	{
		MatchTile tile = OnScreen(number);
		if (!tile) throw new ArgumentException("no tile tiles" + number + " on the board");
		return tile;
	}

	/// <summary>The tile of that number, unless it has fallen off the screen.</summary>
	static MatchTile OnScreen(int number)
	{
		for (int i = 0; i < board.transform.childCount; i++)
		{
			Transform t = board.transform.GetChild(i);
			if (t.name == "tiles" + number && t.gameObject.activeInHierarchy && t.localPosition.y > -UnityEngine.Screen.height / 2)
				return t.GetComponent<MatchTile>();
		}
		return null;
	}

	/// <summary>A button: the handler of that name on gameMenu or gameScript.</summary>
	public static void Click(string handler)
	{
		foreach (MonoBehaviour b in new MonoBehaviour[] { Menu, Game })
		{
			MethodInfo m = b.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
			if (m == null) continue;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return;
		}
		throw new ArgumentException("no button handler " + handler);
	}

	/// <summary>A drag of dx units on the scroll view of that name: begin, drag, end.</summary>
	public static void Drag(string name, float dx)
	{
		ScrollRect view = GameObject.Find(name).GetComponent<ScrollRect>();
		PointerEventData e = new PointerEventData(GameObject.Find("EventSystem").GetComponent<EventSystem>());
		view.OnBeginDrag(e);
		e.delta = new Vector2(dx, 0);
		view.OnDrag(e);
		view.OnEndDrag(e);
	}

	/// <summary>
	/// Each shown Text with text as "NAME: TEXT", in scene order; while a round is on, its guess slots; then the
	/// tiles on the screen, a lit one (highlight shown or sprite tile1) starred.
	/// </summary>
	public static string Screen()
	{
		StringBuilder s = new StringBuilder();
		Texts(canvas.transform, s);
		string words = Game.input_data.matchingData.ElementAtOrDefault(Menu.Round_num);
		if (!Menu.MenuPanel.activeSelf && words != null) Slots(words.Split(','), s);
		s.Append("board:");
		for (int n = 1; n <= board.transform.childCount; n++)
		{
			MatchTile tile = OnScreen(n);
			if (!tile) continue;
			Sprite back = tile.GetComponent<Image>().sprite;
			bool lit = tile.transform.GetChild(1).gameObject.activeSelf || (back && back.name == "tile1");
			s.Append(" " + tile.name + "=" + tile.character + (lit ? "*" : ""));
		}
		return s.AppendLine().ToString();
	}

	/// <summary>
	/// The slots of the round's words, a space between words: the letter of a found word's tile (GuessWordN) in
	/// upper case, else that of a bought hint (HintN) in lower case, else _.
	/// </summary>
	static void Slots(string[] words, StringBuilder s)
	{
		s.Append("slots:");
		int n = 0;
		foreach (string word in words)
		{
			s.Append(' ');
			for (int i = 0; i < word.Length; i++)
			{
				n++;
				Transform found = Game.Hint_Pan.transform.Find("GuessWord" + n), hint = Game.Hint_Pan.transform.Find("Hint" + n);
				s.Append(found ? Letter(found).ToUpper() : hint ? Letter(hint).ToLower() : "_");
			}
		}
		s.AppendLine();
	}

	/// <summary>The letter on a tile's letter Image: its sprite C_X is X.</summary>
	static string Letter(Transform tile) { return tile.GetChild(0).GetComponent<Image>().sprite.name.Substring(2); }

	static void Texts(Transform t, StringBuilder s)
	{
		if (!t.gameObject.activeInHierarchy) return;
		Text text = t.GetComponent<Text>();
		if (text && text.enabled && text.text != string.Empty) s.AppendLine(t.name + ": " + text.text.Replace("\n", " "));
		for (int i = 0; i < t.childCount; i++) Texts(t.GetChild(i), s);
	}

	static GameObject Node(string name, GameObject parent)
	{
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Picture(string name, GameObject parent)
	{
		GameObject g = Node(name, parent);
		g.AddComponent<Image>();
		return g;
	}

	static GameObject Animated(string name, GameObject parent)
	{
		GameObject g = Picture(name, parent);
		g.AddComponent<Animator>();
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Node(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>The reset mark's clip: one turn a second.</summary>
	static AnimationClip Spin()
	{
		AnimationClip clip = new AnimationClip();
		clip.legacy = true;
		clip.SetCurve("", typeof(Transform), "localEulerAngles.z", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 360)));
		return clip;
	}
}

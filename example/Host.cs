// The host: it plays the engine's part for the menu scripts. It adds the assets the engine's files
// would give, builds each screen as its scene file would, delivers taps, the back key and frames
// read from standard input (one command a line), and after each command prints the loaded level
// and what the open screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using EscapeEngine;
using EscapeEngine.UILogic;

/// <summary>
/// Drives the menu scripts from standard input: each command changes engine-side state or sends
/// messages, and a level that the scripts load is rebuilt here before the screen is printed. The
/// static collections below describe only the current screen and are cleared on every Build.
/// </summary>
public static class Host
{
	//-----------------------------------------------------------------------------
	// The open screen's objects in the order they were built, the object each one sits in, and the
	// buttons' handlers.
	public static List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Maps child to parent, only for objects made with a parent; IsShown climbs it, so hiding a
	/// parent hides its children.
	/// </summary>
	private static Dictionary<GameObject, GameObject> parents = new Dictionary<GameObject, GameObject>();
	/// <summary>
	/// Holds the handlers of objects made by MakeButton; tap calls these instead of sending
	/// OnClick, and Show marks these objects as buttons.
	/// </summary>
	private static Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
	/// <summary>
	/// The level the objects were built for; a loaded level name that differs from it means a
	/// script changed level, so the screen must be rebuilt.
	/// </summary>
	private static string screen = "";
	//-----------------------------------------------------------------------------
	public static void Main()
	{
		// Start must run first: it adds the alert prefab and the tap clip to Resources and loads
		// StartMenu, whose screen stays empty because Start builds nothing.
		Start();
		// Stops at the end of input, when ReadLine returns null.
		for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			Console.WriteLine("> " + line);
			Run(line);
			Console.WriteLine(Show());
		}
	}
	//-----------------------------------------------------------------------------
	public static void Start()
	{
		Resources.Add(GameConstants.AlertPrefabName, MakeAlert(new GameObject(GameConstants.AlertPrefabName)));
		Resources.Add("Tap the screen", new AudioClip { name = "Tap the screen" });
		Application.LoadLevel("StartMenu");
		// Recording the name here keeps the first Run from rebuilding the start level.
		screen = Application.loadedLevelName;
	}
	//-----------------------------------------------------------------------------
	public static void Run(string command)
	{
		// Splits on single spaces, so only the second word is the argument; two spaces in a row
		// make the argument empty, and an empty line gives command "" and falls to the help text.
		string[] words = command.Trim().Split(' ');
		string argument = words.Length > 1 ? words[1] : "";

		switch (words[0])
		{
		case "open":
			Application.LoadLevel(argument);
			// Build sets screen to the argument, so the check below builds again only if the
			// loaded level name differs from it.
			Build(argument);
			break;
		case "tap":
			// Finds the first object of that name in build order; a tap on a hidden or missing
			// object does nothing.
			GameObject target = objects.Find(gameObject => gameObject.name == argument);
			if (target != null && IsShown(target))
			{
				// A button calls its handler; a tile gets OnClick, as NGUI delivers it.
				if (buttons.ContainsKey(target))
					buttons[target]();
				else
					target.SendMessage("OnClick");
			}
			break;
		case "back":
			// Escape is set only for the one frame sent and then cleared, so each back command is
			// a single press.
			Input.pressedKey = KeyCode.Escape;
			Frames(1);
			Input.pressedKey = null;
			break;
		case "wait":
			// Seconds become frames at 60 a second, e.g. "wait 0.5" gives 30 frames and "wait 2"
			// gives 120. The invariant culture makes the decimal mark a dot, and a missing or
			// non-numeric argument makes float.Parse throw.
			Frames((int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) * 60.0f));
			break;
		case "offline":
			// GameManager.IsInternetAvailable takes its not-available path only for NotReachable.
			Application.internetReachability = NetworkReachability.NotReachable;
			break;
		case "online":
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			break;
		case "complete":
			// N is an index into the full level list, which counts across packs; an index outside
			// the list throws.
			PackConfigManager.Instance.GetFullLevelList()[int.Parse(argument)].CurrentLevelState = LevelState.Level_Complete;
			break;
		case "collect":
			GameManager.Instance.IsItemCollected = true;
			break;
		default:
			Console.WriteLine("Commands: open S, tap NAME, back, wait SECONDS, offline, online, complete N, collect");
			break;
		}

		// A level that the scripts loaded is built as the engine would build it.
		if (Application.loadedLevelName != screen)
		{
			// Covers loads made from a button handler, Update or Start, such as a menu's
			// MakeTransition, so the new screen is built before Show prints it.
			Build(Application.loadedLevelName);
		}
	}
	//-----------------------------------------------------------------------------
	// Frames of 1/60 s: Update to each shown object of the screen, until a level loads.
	private static void Frames(int count)
	{
		// Every Update sees the same 1/60 s step, whatever the wall clock does.
		Time.deltaTime = 1.0f / 60.0f;
		for (int frame = 0; frame < count; ++frame)
		{
			// Iterates a copy, so a change to objects during an Update cannot break the
			// enumeration.
			foreach (GameObject gameObject in objects.ToArray())
			{
				// Checked before each object, so once a script loads a level no further object
				// gets Update, in this frame or in the frames left; Run then builds the new level.
				if (Application.loadedLevelName != screen)
					return;
				if (IsShown(gameObject))
					gameObject.SendMessage("Update");
			}
		}
	}
	//-----------------------------------------------------------------------------
	private static bool IsShown(GameObject gameObject)
	{
		GameObject parent;
		// An object without a recorded parent depends only on its own active flag, while one with
		// a parent also needs every ancestor shown. The chain ends because Make only takes parents
		// that were made before the child.
		return gameObject.activeSelf && (parents.TryGetValue(gameObject, out parent) == false || IsShown(parent));
	}
	//-----------------------------------------------------------------------------
	public static string Show()
	{
		// The first line names the loaded level; each shown object then gets its own line, in
		// build order.
		StringBuilder text = new StringBuilder("level: " + Application.loadedLevelName + "\n");
		foreach (GameObject gameObject in objects.Where(IsShown))
		{
			List<string> parts = new List<string>();
			PackUIController pack = gameObject.GetComponent<PackUIController>();
			AllInPackageUIController allIn = gameObject.GetComponent<AllInPackageUIController>();
			ScrollItemUIController item = gameObject.GetComponent<ScrollItemUIController>();
			UILabel label = gameObject.GetComponent<UILabel>();
			UISprite sprite = gameObject.GetComponent<UISprite>();
			if (pack != null)
				parts.Add(pack.GetPackState().ToString());
			if (allIn != null)
				parts.Add(allIn.GetPackageInState().ToString());
			if (item != null)
				parts.Add(item.GetItemState().ToString());
			// Walkthrough cards add their x position, so any move of a card shows in the output.
			if (item is WalkthroughsUIController)
				parts.Add("x=" + gameObject.transform.localPosition.x);
			if (label != null && label.enabled)
				parts.Add("\"" + label.text + "\"");
			if (sprite != null && sprite.enabled)
				parts.Add("[" + sprite.spriteName + "]");
			if (buttons.ContainsKey(gameObject))
				parts.Add("button");
			// Objects with nothing to report, such as the bonus menu's controller object, are left
			// out. For example, a level tile prints as Level2: item_Close "caption" [scene].
			if (parts.Count > 0)
				text.AppendLine(gameObject.name + ": " + string.Join(" ", parts));
		}
		if (screen == "SelectLevelMenu")
			text.AppendLine("starts at: Level" + GameManager.Instance.forcedUIStartLevelIndex);
		return text.ToString();
	}
	//-----------------------------------------------------------------------------
	// Builds the loaded level's screen with the real components, wired as its scene file would,
	// then sends OnEnable and Start (AddComponent sent Awake).
	private static void Build(string level)
	{
		// The previous screen is kept because the walkthroughs' back target below needs it.
		string before = screen;
		screen = level;
		// The old objects are only dropped from these collections, so the new screen starts empty.
		objects.Clear();
		parents.Clear();
		buttons.Clear();

		// Any other level, StartMenu included, gets an empty screen.
		switch (level)
		{
		case "BonusMenu":
			BuildBonusMenu();
			break;
		case "SelectLevelMenu":
			BuildSelectLevelMenu();
			break;
		case "WalkthroughsMenu":
			// As the screen that opens it sets it
			GameManager.Instance.lastTransition[TransitionMenuType.transition_Walkthroughs] = before;
			BuildWalkthroughsMenu();
			break;
		case "WinGameMenu":
			BuildWinGameMenu();
			break;
		}

		foreach (string message in new[] { "OnEnable", "Start" })
		{
			// The shown set is worked out again before Start, so an object that OnEnable hides
			// gets no Start and one that it shows does. Every object gets OnEnable before any gets
			// Start.
			foreach (GameObject gameObject in objects.Where(IsShown).ToArray())
				gameObject.SendMessage(message);
		}
	}
	//-----------------------------------------------------------------------------
	private static void BuildBonusMenu()
	{
		// The alert starts inactive, so Build sends it no OnEnable or Start, and it stays hidden
		// until a script opens it.
		AlertUIController alert = MakeAlert(Make("Alert", null)).GetComponent<AlertUIController>();
		BonusMenuController bonusMenu = Make("BonusMenu", null).AddComponent<BonusMenuController>();

		PackUIController[] packs = new PackUIController[3];
		for (int i = 0; i < packs.Length; ++i)
		{
			// Tiles Pack1 to Pack3 take the purchase types Pack1 + 0, 1 and 2; each value is the
			// pack index that BonusMenuController looks up.
			GameObject tile = Make("Pack" + (i + 1), null);
			packs[i] = tile.AddComponent<PackUIController>();
			packs[i].purchaseType = PurchaseIDType.Pack1 + i;
			PackUIClickController click = tile.AddComponent<PackUIClickController>();
			click.bonusMenu = bonusMenu;
			click.pUIController = packs[i];
			click.alert = alert;
		}

		GameObject allPacks = Make("AllPacks", null);
		AllInPackageUIController allIn = allPacks.AddComponent<AllInPackageUIController>();
		// The bundle's labels are children of AllPacks, so hiding that object hides them in the
		// output too.
		allIn.caption = Label("AllPacks.caption", allPacks, Localization.Get("AllPacks"));
		allIn.text1 = Label("AllPacks.text1", allPacks, "Packs 1 to 3");
		allIn.text2 = Label("AllPacks.text2", allPacks, "No ads");

		// The download widgets sit one level deeper, under AllPacks.download, and show only while
		// both that object and AllPacks are active.
		GameObject download = Make("AllPacks.download", allPacks);
		DownloadStatusUIController downloadStatus = download.AddComponent<DownloadStatusUIController>();
		// Wire fills the non-public serialized fields that the scene would fill.
		Wire(downloadStatus, "iconStatus", download.AddComponent<UISprite>());
		Wire(downloadStatus, "caption", Label("AllPacks.download.caption", download, ""));
		Wire(downloadStatus, "statusLabel", Label("AllPacks.download.status", download, "0%"));
		Wire(downloadStatus, "failLabel", Label("AllPacks.download.fail", download, "Tap to retry"));
		Wire(allIn, "downloadController", downloadStatus);

		AllInPackageUIClickController allInClick = allPacks.AddComponent<AllInPackageUIClickController>();
		allInClick.bonusMenu = bonusMenu;
		allInClick.allIntUIController = allIn;
		allInClick.alert = alert;

		// Wired last: BonusMenuController's Start, sent by Build after every object exists, reads
		// these to set the tile states.
		Wire(bonusMenu, "packs", packs);
		Wire(bonusMenu, "allInPackage", allIn);
	}
	//-----------------------------------------------------------------------------
	// The tiles as the level select screen, which is not in these scripts, would set them.
	private static void BuildSelectLevelMenu()
	{
		// Makes one tile per level in full-list order, so tile Level<i> matches the index that
		// "complete N" and the start index use.
		List<GameLevel> levels = PackConfigManager.Instance.GetFullLevelList();
		for (int i = 0; i < levels.Count; ++i)
		{
			GameObject tile = Make("Level" + i, null);
			LevelUIController level = MakeScrollItem<LevelUIController>(tile);
			// The cast keeps its meaning because both enums list Lock, Close, Open, Complete and
			// Hidden in the same order; for example, Level_Complete, value 3, becomes
			// item_Complete.
			level.SetItemState((UIScrollItemState)levels[i].CurrentLevelState);
			level.SetBackgroundImage(levels[i].LevelSceneName, true);
			level.SetItemCaption(Localization.Get(levels[i].LevelName));
			tile.AddComponent<LevelUIClickController>().CurrentLevelIndex = i;
		}
	}
	//-----------------------------------------------------------------------------
	private static void BuildWalkthroughsMenu()
	{
		// Three cards at -250, 0 and 250, and the spare one
		GameObject[] cards = new GameObject[4];
		for (int i = 0; i < cards.Length; ++i)
		{
			cards[i] = Make("Card" + i, null);
			// x = -250 + 250 * i gives -250, 0 and 250, and 500 for the spare card.
			cards[i].transform.localPosition = new Vector3(-250.0f + 250.0f * i, 0.0f, 0.0f);
			MakeScrollItem<WalkthroughsUIController>(cards[i]);
			cards[i].AddComponent<WalkthroughsUIClickController>();
		}

		WalkthroughsPrefabsController strip = Make("Strip", null).AddComponent<WalkthroughsPrefabsController>();
		// The first three cards form the list, and the fourth is the extra prefab.
		Wire(strip, "prefabLevelList", cards.Take(3).ToArray());
		Wire(strip, "additionalLevelPrefab", cards[3]);
		Wire(strip, "useAnimation", true);
		strip.isSecretRoom = true;

		GameObject menuObject = Make("Menu", null);
		WalkthroughsMenuController menu = menuObject.AddComponent<WalkthroughsMenuController>();
		// Its Awake, run by AddComponent, registers it with GameManager.
		menuObject.AddComponent<GameMenuController>();
		menu.walkUIController = strip;
		// Left and Right are also kept on the menu; the other four buttons are known only to the
		// host.
		menu.leftButton = MakeButton("Left", menu.OnLeftButtonClick);
		menu.rightButton = MakeButton("Right", menu.OnRightButtonClick);
		MakeButton("Back", menu.OnBackButtonClick);
		MakeButton("Bonus", menu.OnBonusMenuClick);
		MakeButton("MoreGames", menu.OnMoreGamesClick);
		MakeButton("Facebook", menu.OnFacebookButtonClick);
	}
	//-----------------------------------------------------------------------------
	private static void BuildWinGameMenu()
	{
		// The mentor label is its own object and is made before the menu, so it is printed first.
		UILabel mentor = Label("Mentor", null, "");
		WinGameMenuController winMenu = Make("WinGameMenu", null).AddComponent<WinGameMenuController>();
		winMenu.mentorText = mentor;
		MakeButton("Proceed", winMenu.OnProceedButtonClick);
	}
	//-----------------------------------------------------------------------------
	private static GameObject Make(string name, GameObject parent)
	{
		GameObject gameObject = new GameObject(name);
		// Build order is the order that Update, OnEnable, Start, the tap lookup and Show all
		// follow.
		objects.Add(gameObject);
		if (parent != null)
			parents[gameObject] = parent;
		return gameObject;
	}
	//-----------------------------------------------------------------------------
	private static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}
	//-----------------------------------------------------------------------------
	private static GameObject MakeButton(string name, Action handler)
	{
		GameObject button = Make(name, null);
		// A button carries no component; it exists to be tapped and to show as "button".
		buttons[button] = handler;
		return button;
	}
	//-----------------------------------------------------------------------------
	// The alert and its message label, closed until a script opens it.
	private static GameObject MakeAlert(GameObject alert)
	{
		// Used once for the Resources prefab and once on each Bonus screen.
		Wire(alert.AddComponent<AlertUIController>(), "message", alert.AddComponent<UILabel>());
		// Inactive, so IsShown and Show skip it until SetAlertState opens it.
		alert.SetActive(false);
		return alert;
	}
	//-----------------------------------------------------------------------------
	private static T MakeScrollItem<T>(GameObject card) where T : ScrollItemUIController, new()
	{
		T item = card.AddComponent<T>();
		// Caption and background sit on the card's own object, so they print on the card's line.
		Wire(item, "caption", card.AddComponent<UILabel>());
		Wire(item, "background", card.AddComponent<UISprite>());
		return item;
	}
	//-----------------------------------------------------------------------------
	// Sets a serialized field, public or not, as the engine does from the scene file.
	public static void Wire(Component component, string fieldName, object value)
	{
		Type type = component.GetType();
		// GetField does not return a base class's private field, so the walk climbs from the
		// runtime type; for caption, it climbs from WalkthroughsUIController up to
		// ScrollItemUIController. A name that no class in the chain declares runs type to null and
		// throws.
		while (type.GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
			type = type.BaseType;
		type.GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
	}
	//-----------------------------------------------------------------------------
}

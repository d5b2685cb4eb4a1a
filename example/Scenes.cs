// The example host's scenes and prefabs: what the Unity editor's scene and prefab files would hold, built
// by hand. Fields are set as the Inspector would set them; all art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player.scenes maps a load index to a method that builds that scene's objects, and Player.Prefab
/// registers, by name, a method that builds a prefab.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Twelve hidden-object names shared by every level; each name's index also fixes its position
	/// and size in Level.
	/// </summary>
	static readonly string[] hiddenObjects = { "TeddyBear", "AlarmClock", "Key", "Lamp", "Book", "TeaCup", "TopHat", "Shoe", "Ball", "Bell", "Umbrella", "Candle" };

	public static void Register ()
	{
		// Index 0, the splash, is the scene Program loads at start.
		Player.scenes[0] = Splash_scene;
		Player.scenes[1] = Menu_scene;
		Player.scenes[2] = LevelScreen_scene;
		Player.scenes[3] = LevelSelect_scene;
		// Indexes 4 to 6 are the three levels of scene 1. They share Level and differ only in
		// level number, level type and how the names to find are shown.
		Player.scenes[4] = () => Level(0, LevelTypes.regular, DisplayTypes.regular);
		Player.scenes[5] = () => Level(1, LevelTypes.regular, DisplayTypes.silhouette);
		Player.scenes[6] = () => Level(2, LevelTypes.SpotTheDiff, DisplayTypes.regular);
		// The pause and options prefabs are built inactive.
		Player.Prefab("Pause_pop-up", () => Hidden(Ui("Pause_pop-up", null, 640, 400, 600, 400).AddComponent<Pause_menu>().gameObject));
		Player.Prefab("Options_pop-up", () => Hidden(Ui("Options_pop-up", null, 640, 400, 600, 400).AddComponent<Options_popup>().gameObject));
		Player.Prefab("lost_Popup", LostPopup);
		Player.Prefab("Win_Popup", WinPopup);
		Player.Prefab("Reward_PopUp", RewardPopup);
		Player.Prefab("star_popup", () => TextPopup("star_popup"));
		Player.Prefab("score_popup", () => TextPopup("score_popup"));
		// WrongClick has no collider.
		Player.Prefab("WrongClick", () => Shape("WrongClick", null, 0, 0, 40, 40, false).gameObject);
		// The click sound goes straight into the prefab table as a clip instead of a builder.
		Player.prefabs["click"] = new AudioClip { name = "click" };
	}

	/// <summary>
	/// The position is set after parenting, with z always 0.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, float x = 0, float y = 0, bool ui = false)
	{
		GameObject g = new GameObject(name, ui);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Ui (string name, GameObject parent, float x, float y, float width = 100, float height = 30)
	{
		// ui true is what gives the object the RectTransform that the cast below needs.
		GameObject g = Go(name, parent, x, y, true);
		((RectTransform)g.transform).sizeDelta = new Vector2(width, height);
		return g;
	}

	/// <summary>
	/// Returns the same object so that hiding can nest inside an assignment.
	/// </summary>
	static GameObject Hidden (GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static Text Label (string name, GameObject parent, float x, float y, string text = "")
	{
		Text label = Ui(name, parent, x, y).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture (string name, GameObject parent, float x, float y, float width = 100, float height = 30)
	{
		Image image = Ui(name, parent, x, y, width, height).AddComponent<Image>();
		// Each picture gets its own sprite named after its object, which is the name show prints.
		image.sprite = new Sprite { name = name };
		return image;
	}

	static Button UiButton (string name, GameObject parent, float x, float y)
	{
		// A button sits on a Picture, so it always has an Image and a sprite as well.
		GameObject g = Picture(name, parent, x, y).gameObject;
		return g.AddComponent<Button>();
	}

	static SpriteRenderer Shape (string name, GameObject parent, float x, float y, float width = 100, float height = 100, bool collider = true)
	{
		SpriteRenderer shape = Go(name, parent, x, y).AddComponent<SpriteRenderer>();
		// The sprite's size is what the renderer's bounds are made from.
		shape.sprite = new Sprite { name = name, size = new Vector2(width, height) };
		if (collider) shape.gameObject.AddComponent<Collider2D>();
		return shape;
	}

	static GameObject Canvas (string name)
	{
		// Centred at 640,400 and 1280 by 800, the canvas spans the 0–1280 by 0–800 coordinates
		// that every scene here uses.
		GameObject canvas = Ui(name, null, 640, 400, 1280, 800);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasGroup>();
		return canvas;
	}

	static void Splash_scene ()
	{
		GameObject splash = Go("Splash");
		GUITexture texture = splash.AddComponent<GUITexture>();
		texture.texture = new Texture { name = "splash" };
		splash.AddComponent<Splash>().splashTexture = texture;
	}

	static void Menu_scene ()
	{
		GameObject sounds = Go("Sounds");
		sounds.AddComponent<AudioSource>();
		sounds.AddComponent<Sound_>();
		GameObject canvas = Canvas("MenuCanvas");
		menu_button_manager menu = Go("Menu").AddComponent<menu_button_manager>();
		menu.MainMenuItems = Ui("MainMenuItems", canvas, 640, 400, 400, 400);
		// All four menu buttons sit on the same spot; tap and click still tell them apart by name.
		foreach (string item in new[] { "Play", "Options", "Exit", "More" }) UiButton(item, menu.MainMenuItems, 640, 400);
		// The options and quit pop-ups start hidden and get MainMenuItems as menu, which
		// Options_popup.back_ shows again when the pop-up closes.
		menu.Options_pupup = Hidden(Ui("OptionsPopup", canvas, 640, 400, 600, 400));
		menu.Options_pupup.AddComponent<Options_popup>().menu = menu.MainMenuItems;
		menu.Quit_pupup = Hidden(Ui("QuitPopup", canvas, 640, 400, 600, 400));
		menu.Quit_pupup.AddComponent<Animator>();
		menu.Quit_pupup.AddComponent<Quit_popup>().menu = menu.MainMenuItems;
		menu.Rate_pupup = Hidden(Ui("RatePopup", canvas, 640, 400, 600, 400));
		// Both volume pictures start active.
		menu.Vol_off = Picture("Vol_off", canvas, 1200, 60).gameObject;
		menu.Vol_on = Picture("Vol_on", canvas, 1200, 60).gameObject;
	}

	static void LevelScreen_scene ()
	{
		GameObject canvas = Canvas("LevelScreen");
		level_screen_interface screen = canvas.AddComponent<level_screen_interface>();
		screen.scene = Label("scene", canvas, 640, 700);
		screen.level_progres = Label("level_progres", canvas, 640, 600);
		screen.Level_progres_bar = Picture("Level_progres_bar", canvas, 640, 560, 400, 20);
		// Three crowns, left to right, 100 apart.
		screen.Crown_place = new[] { Picture("Crown_1", canvas, 540, 500), Picture("Crown_2", canvas, 640, 500), Picture("Crown_3", canvas, 740, 500) };
		screen.Rank = Label("Rank", canvas, 640, 400);
		// Each shadow label sits 2 units right of and 2 units below its label.
		screen.Shadow_Rank = Label("Shadow_Rank", canvas, 642, 398);
		screen.score_progres_bar = Picture("score_progres_bar", canvas, 640, 360, 400, 20);
		screen.total_stars = Label("total_stars", canvas, 640, 300);
		screen.shadow_total_stars = Label("shadow_total_stars", canvas, 642, 298);
		screen.HintAnimator = Ui("HintAnimation", canvas, 1100, 200).AddComponent<Animator>();
		screen.morestarTag = Label("MoreStarsTag", canvas, 640, 100, "Win more stars to open the next scene");
		// A language object that xmllanguage_tag finds with FindObjectOfType.
		Go("Language").AddComponent<xmllanguage>();
		Promotion();
		Ads();
	}

	static void LevelSelect_scene ()
	{
		Scene_Manager sceneManager = Go("SceneManager").AddComponent<Scene_Manager>();
		// Two costs, one per scene, to match TotalScenes.
		sceneManager.scene_cost = new[] { 0, 6 };
		sceneManager.scenes = new GameObject[0];
		sceneManager.TotalScenes = 2;
		level_manager levels = Go("LevelSelect").AddComponent<level_manager>();
		levels.scene_no = 1;
		// Four entries, one per level slot, holding the load indexes registered above; the fourth
		// repeats 4.
		levels.Scene_Level = new[] { 4, 5, 6, 4 };
		levels.levels = new SpriteRenderer[4];
		levels.stars = new GameObject[4];
		levels.Lock = new GameObject[4];
		MenuWindow window = Go("LevelWindow").AddComponent<MenuWindow>();
		window.Elements = new MenuElement[4];
		for (int i = 0; i < 4; i++)
		{
			// Suffixes "_01" to "_04".
			string number = "_0" + (i + 1);
			// The level sprites run from x 250 to 1000, 250 apart.
			levels.levels[i] = Shape("level" + number, null, 250 + 250 * i, 500);
			levels.stars[i] = Go("stars" + number, levels.levels[i].gameObject, 250 + 250 * i, 420);
			// Locks start at x -1000, outside the 0–1280 screen. A tap on one sends
			// LevelEnableInfo with argument 0 to the SceneManager, but only once IsLockOfLevel is
			// false.
			Action_btn_argument_call lockButton = Shape("Lock" + number, null, -1000, 0, 40, 40).gameObject.AddComponent<Action_btn_argument_call>();
			lockButton.target = sceneManager.gameObject;
			lockButton.function_name = "LevelEnableInfo";
			levels.Lock[i] = lockButton.gameObject;
			SpriteRenderer element = Shape("window_level" + number, window.gameObject, 250 + 250 * i, 200, 80, 80);
			GameObject lockIcon = Shape("window_lock" + number, element.gameObject, 250 + 250 * i, 200, 40, 40, false).gameObject;
			window.Elements[i] = new MenuElement { element = element.gameObject, lockIcon = lockIcon };
			// Only the first window element starts unlocked, with its lock icon hidden and its
			// collider on; the rest match what MenuElement.Locked(true) sets.
			lockIcon.SetActive(i > 0);
			element.GetComponent<Collider2D>().enabled = i == 0;
		}
		window.gameObject.AddComponent<LevelComplete>();
		GameObject handler = Go("MainHandler");
		// The pause panel starts hidden and has no parent canvas.
		handler.AddComponent<main_Handler>().pause_popup = Hidden(Ui("PausePanel", null, 640, 400, 600, 400));
		handler.AddComponent<OpenByButton1>();
	}

	static void Level (int level_no, LevelTypes type, DisplayTypes display)
	{
		GameObject camera = Go("Camera", null, 640, 400);
		// z -10 puts the camera in front of the objects at z 0 and the background at z 5.
		camera.transform.position = new Vector3(640, 400, -10);
		// The MainCamera tag is what Camera.main finds. ActiveObject and InActiveObject reach the
		// GameManager through it, so GameManager must sit on this same object.
		camera.tag = "MainCamera";
		// 400 is half the 800-unit height of the scene's coordinates.
		camera.AddComponent<Camera>().orthographicSize = 400;
		GameManager manager = camera.AddComponent<GameManager>();
		manager.scene_no = 1;
		manager.level_no = level_no;
		// Level 0 is lost at 5 wrong taps, level 1 at 90 seconds and level 2 never; 0 means no
		// limit in GameManager.Update.
		manager.maxClicks = level_no == 0 ? 5 : 0;
		manager.maxTime = level_no == 1 ? 90 : 0;
		HUDManager hud = camera.AddComponent<HUDManager>();
		hud.hints_no = new GameObject[0];

		SpriteRenderer background = Shape("Background", null, 640, 400, 1280, 800);
		background.transform.position = new Vector3(640, 400, 5);
		background.gameObject.AddComponent<background_click_check>();
		ObjectsInitializer initializer = Go("Objects").AddComponent<ObjectsInitializer>();
		initializer.LevelType = type;
		// Both object lists start empty.
		initializer.Hidden_objects = new ActiveObject[0];
		initializer.InActive_Objects = new InActiveObject[0];
		GameObject secondPicture = Go("SecondPicture", initializer.gameObject);
		for (int i = 0; i < hiddenObjects.Length; i++)
		{
			// The objects lie on a grid 4 wide and 3 high, and each one is 5 wider and 5 shorter
			// than the one before. For i = 5: x = 80 + 1·140 = 220, y = 150 + 1·200 = 350, and the
			// size is 75 by 95; i = 11 gives 105 by 65.
			float x = 80 + (i % 4) * 140, y = 150 + (i / 4) * 200, width = 50 + 5 * i, height = 120 - 5 * i;
			// Regular levels spread the grid over the full width (i = 3: 500 becomes 1000).
			// Otherwise x stays at 500 or less, so the twin at x + 640 lands in the right half.
			if (type == LevelTypes.regular) x *= 2;
			Shape(hiddenObjects[i], initializer.gameObject, x, y, width, height).gameObject.AddComponent<ActiveObject>();
			if (type != LevelTypes.SpotTheDiff) continue;
			// Each twin has the same name as its original, so a tap by plain name finds whichever
			// comes first in Player.all; "SecondPicture/NAME" picks the twin.
			SpriteRenderer twin = Shape(hiddenObjects[i], secondPicture, x + 640, y, width, height);
			twin.GetComponent<Collider2D>().enabled = false;
			twin.gameObject.AddComponent<InActiveObject>();
		}

		GameObject canvas = Canvas("Canvas");
		GameObject bar = Ui("Interface_bar_regular_silhouette", canvas, 640, 720, 1280, 160);
		((RectTransform)Ui("Bar", bar, 640, 720, 1280, 160).transform).anchorMin = new Vector2(0, 0.8f);
		// GamePlayInfo sits two levels below the canvas (canvas, bar, info), where Crossfade_
		// looks for it.
		Ui("GamePlayInfo", bar, 100, 780).AddComponent<GamePlayInfoUpdate>();
		bonus_bar_handler bonus = Ui("BonusBar", bar, 1000, 780, 200, 20).AddComponent<bonus_bar_handler>();
		bonus.bar = bonus.gameObject.AddComponent<Image>();
		// GameManager.ObjectFound reads this bar's multiplier and fills it.
		manager.bonus_bar = bonus;
		hidden_object_name_UI_test names = Ui("Names", canvas, 640, 720, 1100, 100).AddComponent<hidden_object_name_UI_test>();
		names.DisplayType = display;
		names.obj_to_choose = Ui("FoundObjects", canvas, 1200, 720);
		names.names = new Text[0];
		// Depending on the display type, only one of the two arrays gets five slots; the other
		// stays empty.
		names.names_text = new Text[display == DisplayTypes.regular ? 5 : 0];
		names.images_list = new GameObject[display == DisplayTypes.silhouette ? 5 : 0];
		for (int k = 0; k < 5; k++)
		{
			if (display == DisplayTypes.silhouette)
			{
				names.images_list[k] = Picture("Silhouette_" + (k + 1), names.gameObject, 200 + 200 * k, 720, 150, 150).gameObject;
				continue;
			}
			Text slot = Label("Name_" + (k + 1), names.gameObject, 200 + 200 * k, 720);
			slot.gameObject.AddComponent<Collider2D>();
			// Each name slot takes taps through its collider and keeps a hidden highlight picture
			// as background_img.
			slot.gameObject.AddComponent<name_in_list>().background_img = Hidden(Picture("Highlight_" + (k + 1), slot.gameObject, 200 + 200 * k, 720).gameObject).GetComponent<Image>();
			names.names_text[k] = slot;
		}
		GameObject nameHint = Ui("NameHint", canvas, 640, 300, 200, 40);
		nameHint.AddComponent<Animator>();
		name_hint hintOfName = nameHint.AddComponent<name_hint>();
		hintOfName.english_hint = Label("NameHintText", nameHint, 640, 300);
		hintOfName.background_img = Picture("NameHintBackground", nameHint, 640, 300);
		hintOfName.HintObj = (RectTransform)nameHint.transform;

		// The pause button gets no hint icons; the hint button below gets four.
		UiButton("Pause", canvas, 60, 660).gameObject.AddComponent<pause_and_hin_handler>().hints_no = new GameObject[0];
		Button hintButton = UiButton("Hint", canvas, 1220, 660);
		GameObject[] hintIcons = new GameObject[4];
		for (int k = 0; k < 4; k++) hintIcons[k] = Picture("HintIcon_" + (k + 1), hintButton.gameObject, 1180 + 20 * k, 620, 16, 16).gameObject;
		hintButton.gameObject.AddComponent<pause_and_hin_handler>().hints_no = hintIcons;
		hud.activatingHint = Go("HintPointer").AddComponent<Hint>();
		// The pointer stays hidden until Hint.PointOut moves it onto an object and shows it.
		hud.activatingHint.pointer = Hidden(Shape("Pointer", hud.activatingHint.gameObject, 0, 0, 50, 50, false).gameObject);
		hud.overlay = Shape("Overlay", null, 640, 400, 1280, 800).gameObject;
		hud.overlay.AddComponent<Animator>();

		// Level 0 gets a pre-start pop-up and the other levels a promotion; either one makes
		// GameManager.Awake start the level in Game_PreStart.
		if (level_no == 0) Go("PreStart").AddComponent<PreStartPopup>().gameObject.AddComponent<Animator>();
		else Promotion();
		Go("Language").AddComponent<xmllanguage>();
		Go("PauseKey").AddComponent<OpenByButton>();
		SpriteRenderer fader = Shape("Fader", null, 640, 400, 1280, 800, false);
		// A black full-screen fader that FaderAnimation clears over its duration, then switches
		// off.
		fader.color = Color.black;
		fader.gameObject.AddComponent<FaderAnimation>();
		fader.gameObject.AddComponent<Crossfade_>();
		// GameManager.ObjectFound finds this with FindObjectOfType when the last object is found.
		Go("LevelComplete").AddComponent<LevelComplete>();
		hintsfx effect = Go("HintFx", null, 900, 500).AddComponent<hintsfx>();
		effect.activeposition = new Vector3(900, 500, 0);
		// The hide position, x 2000, lies right of the 1280-wide screen.
		effect.hideposition = new Vector3(2000, 500, 0);
		effect.animationspeed = 2;
		Ads();
	}

	static void Promotion ()
	{
		PromotionPopUp promotion = Go("Promotion").AddComponent<PromotionPopUp>();
		// All three promotion children start hidden.
		promotion.RateObject = Hidden(Go("RateUs", promotion.gameObject));
		promotion.FacebookObject = Hidden(Go("ShareUs", promotion.gameObject));
		promotion.BackgroundPopUp = Hidden(Go("PopUpBackground", promotion.gameObject));
	}

	static void Ads ()
	{
		GameObject ads = Go("Ads");
		// The ads object is tagged "admob".
		ads.tag = "admob";
		ads.AddComponent<AdsManager>();
	}

	static GameObject LostPopup ()
	{
		GameObject popup = Ui("lost_Popup", null, 640, 400, 600, 400);
		Label("LostTitle", popup, 640, 500, "Level lost");
		UiButton("Retry", popup, 640, 300);
		Go("LostAnalyzer", popup).AddComponent<behavior_Analyzer>();
		// Script is given a 1.5-second Delay and the Lost_Popup component to enable.
		Script delay = popup.AddComponent<Script>();
		delay.Delay = 1.5f;
		delay.Script_to_enable = popup.AddComponent<Lost_Popup>();
		return popup;
	}

	static GameObject WinPopup ()
	{
		GameObject popup = Ui("Win_Popup", null, 640, 400, 600, 400);
		ShowStar stars = popup.AddComponent<ShowStar>();
		stars.stars = new[] { Picture("Star_1", popup, 540, 450), Picture("Star_2", popup, 640, 450), Picture("Star_3", popup, 740, 450) };
		stars.speed_factor = 1;
		Animation animation = popup.AddComponent<Animation>();
		// Two animation states at speed 1, with an Animation_ChangeSpeed holding newSpeed 2; show
		// lists the current speeds.
		animation.states.Add(new AnimationState());
		animation.states.Add(new AnimationState());
		popup.AddComponent<Animation_ChangeSpeed>().newSpeed = 2;
		Go("WinAnalyzer", popup).AddComponent<behavior_Analyzer>();
		return popup;
	}

	static GameObject RewardPopup ()
	{
		GameObject popup = Ui("Reward_PopUp", null, 640, 400, 600, 400);
		popup.AddComponent<Animator>();
		// RewardPopUp sits on a child panel, which GameManager.ShowRewardPopUp reaches with
		// GetComponentInChildren.
		RewardPopUp reward = Ui("RewardPanel", popup, 640, 400, 600, 400).AddComponent<RewardPopUp>();
		GameObject panel = reward.gameObject;
		reward.watchbtn = Shape("WatchButton", panel, 640, 300, 100, 40).gameObject;
		reward.availabiltycheck = Hidden(Go("AvailabilityCheck", panel));
		reward.AvailableObject = Hidden(Go("VideoAvailable", panel));
		reward.OfferMessage = Label("OfferMessage", panel, 640, 500);
		// xmllanguage_tag lets SetTagString fill the offer message from the language file.
		reward.OfferMessage.gameObject.AddComponent<xmllanguage_tag>();
		reward.VideoMessage = Label("VideoMessage", panel, 640, 450, "Watch a video").gameObject;
		// The availability objects and the no-video message start hidden.
		reward.VideoNotAvailableMessage = Hidden(Label("VideoNotAvailable", panel, 640, 450, "No video to watch now").gameObject);
		reward.VideoIcon = Picture("VideoIcon", panel, 640, 380).gameObject;
		reward.YesButton = UiButton("Yes", panel, 560, 250).gameObject;
		reward.NoButton = UiButton("No", panel, 720, 250).gameObject;
		reward.OkButton = UiButton("Ok", panel, 640, 250).gameObject;
		return popup;
	}

	static GameObject TextPopup (string name)
	{
		GameObject popup = Go(name, null, 640, 400);
		// A world-space TextMesh, not a UI Text, driven by Score_popup.
		popup.AddComponent<TextMesh>();
		popup.AddComponent<Score_popup>();
		return popup;
	}
}

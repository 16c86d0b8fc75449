using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game scene as the scene file would hold it: the managers, the canvas with its panels, the
/// game stage and the road-tile prefabs, wired, with what each button calls. The first frame runs
/// when it is built.
/// </summary>
public class GameScene : Scene
{
	public PlayerState state;
	public UIManager ui;
	public GameManager game;
	public ScrollManager scroll;
	public SoundManager sound;
	public ScrollRectSnapV2 picker;
	public InputController input;
	public PanelTitle title;
	public CarPlayerController player;
	public EnemyCarController enemies;
	public EnemyCarSP specialCar;
	public GameObject exitPopup;
	public SpriteRenderer baseRoad;
	/// <summary>
	/// Keyed by button name; a later button of the same name replaces an earlier one, so Click
	/// reaches only the last. All names used below are distinct, including "car 0" to "car 23".
	/// </summary>
	readonly Dictionary<string, (Button button, Action call)> buttons = new Dictionary<string, (Button, Action)>();

	public GameScene()
	{
		Host.Reset();
		GameObject managers = new GameObject("managers");
		state = managers.AddComponent<PlayerState>();
		managers.AddComponent<XManager>();
		DataManager data = managers.AddComponent<DataManager>();
		MapManager mapManager = managers.AddComponent<MapManager>();
		EnemyCarSpriteManager enemySprites = managers.AddComponent<EnemyCarSpriteManager>();
		PlayerCarSpriteManager playerSprites = managers.AddComponent<PlayerCarSpriteManager>();
		game = managers.AddComponent<GameManager>();
		ui = managers.AddComponent<UIManager>();
		scroll = managers.AddComponent<ScrollManager>();
		sound = managers.AddComponent<SoundManager>();
		UnityADManager ads = managers.AddComponent<UnityADManager>();
		GPGsManager leaderBoard = managers.AddComponent<GPGsManager>();
		PopupExit exit = managers.AddComponent<PopupExit>();

		data.mapManager = mapManager;
		data.enemyCarSpriteManager = enemySprites;
		data.playerCarSpriteManager = playerSprites;
		// "traffic car " is 12 characters, so a test can read a traffic car's index with
		// Substring(12). Twenty sprites give indices 0 to 19.
		enemySprites.enemyCarSprites = Sprites("traffic car ", 20);
		// There must be at least as many player sprites as picker buttons, because the loop below
		// reads playerCarSprites[i] for every button.
		playerSprites.playerCarSprites = Sprites("player car ", 24);
		sound.audioSource = Sound("click sound", managers, 0.3f);
		sound.audioSourceStart = Sound("start sound", managers, 1.5f);
		sound.audioSourceGame = Sound("game music", managers, 0f);
		ads.gPGsManager = leaderBoard;
		leaderBoard.leaderBoardId = "best-distance";
		ui.faceBookURL = "https://example.com/facebook";
		ui.rateURL = "https://example.com/rate";
		ui.soundOn = new Sprite("sound on");
		ui.soundOff = new Sprite("sound off");

		GameObject canvas = Node("canvas", null, 0f, 0f, true);

		GameObject panelTitle = Node("title panel", canvas, 0f, 0f, true);
		title = panelTitle.AddComponent<PanelTitle>();
		title.playerCarSpriteManager = playerSprites;
		title.dtTitle = Tween("title logo", panelTitle);
		title.dtStartButton = Tween("start tween", panelTitle);
		title.dtBest = Tween("best tween", panelTitle);
		title.dtCar = Tween("car tween", panelTitle);
		title.dtSmork01 = Tween("smoke 1", panelTitle);
		title.dtSmork02 = Tween("smoke 2", panelTitle);
		title.dtSmork03 = Tween("smoke 3", panelTitle);
		title.carImage = Node("title car", panelTitle, 0f, 0f, true).AddComponent<Image>();
		ui.bestTxt = Label("best", panelTitle);
		ButtonOn("start", panelTitle, game.GameStart);
		ButtonOn("cars", panelTitle, ui.ShowSelectCar);
		ui.ImageSound = ButtonOn("sound", panelTitle, ui.SoundOnOff).gameObject.AddComponent<Image>();
		ButtonOn("facebook", panelTitle, ui.ShowFaceBook);

		GameObject panelSelectCars = Node("car picker", canvas, 0f, 0f, true);
		picker = panelSelectCars.AddComponent<ScrollRectSnapV2>();
		GameObject carsPanel = Node("cars panel", panelSelectCars, 0f, 0f, true);
		picker.panel = (RectTransform)carsPanel.transform;
		// There is one button per player car, placed 300 apart: car 4 sits at x 1200, so the panel
		// at x -1200 puts it at the centre.
		picker.bttn = new Button[24];
		for (int i = 0; i < picker.bttn.Length; i++)
		{
			// This is a per-pass copy. The lambda would otherwise capture the shared loop variable
			// and every button would pass 24, its value after the loop.
			int index = i;
			picker.bttn[i] = ButtonOn("car " + i, carsPanel, () => ui.ShowSelectedTitle(index), i * 300f);
			// Every car starts greyed; the tests expect owned cars to be clickable after the
			// picker opens.
			picker.bttn[i].interactable = false;
			Image image = picker.bttn[i].gameObject.AddComponent<Image>();
			image.sprite = playerSprites.playerCarSprites[i];
			// At alpha 0.3, Describe prints " alpha 0.30" for each car image.
			image.color = new Color(1f, 1f, 1f, 0.3f);
			picker.bttn[i].gameObject.AddComponent<BoxCollider2D>().size = new Vector2(200f, 260f);
			picker.bttn[i].gameObject.AddComponent<SelectPlayerCar>().carIndex = i;
		}
		picker.center = (RectTransform)Node("center", panelSelectCars, 0f, 0f, true).transform;
		GameObject selectBox = Node("select box", panelSelectCars, 0f, 0f, true);
		picker.selectBox = selectBox.AddComponent<SelectBox>();
		BoxCollider2D selectArea = selectBox.AddComponent<BoxCollider2D>();
		selectArea.size = new Vector2(20f, 20f);
		// The select box is a 20 by 20 trigger; each car button has a 200 by 260 box collider.
		selectArea.isTrigger = true;
		picker.carName = Label("car name", panelSelectCars);
		picker.oilPoint = Label("price", panelSelectCars);
		picker.des = Label("description", panelSelectCars);
		picker.buybtn = ButtonOn("buy", panelSelectCars, picker.BuyCar);
		picker.audioSource = Sound("buy sound", panelSelectCars, 0.5f);
		ui.mileTxt = Label("mileage", panelSelectCars);
		ButtonOn("back", panelSelectCars, ui.ShowTitle);

		GameObject panelGame = Node("game panel", canvas, 0f, 0f, true);
		ui.curSpeed = Label("speed", panelGame);
		ui.curDistance = Label("distance", panelGame);
		ui.jumpOk = Label("jump label", panelGame, "JUMP!");
		input = panelGame.AddComponent<InputController>();
		input.rImg = Arrow("right arrow", panelGame);
		input.lImg = Arrow("left arrow", panelGame);
		input.btnJump = ButtonOn("jump", panelGame, input.Jump);

		GameObject popGameOver = Node("game over popup", canvas, 0f, 0f, true);
		ui.endDistance = Label("end distance", popGameOver);
		ui.mileage = Label("mileage earned", popGameOver);
		// These popup parts are kept as GameObjects because they are shown and hidden as a whole.
		ui.newRecTxt = Label("new record", popGameOver, "NEW RECORD").gameObject;
		ui.bonusTxt = Label("bonus", popGameOver, "BONUS +10").gameObject;
		ui.continueBtn = ButtonOn("continue", popGameOver, game.GameContinueAD).gameObject;
		ButtonOn("restart", popGameOver, game.GameRestart);
		ButtonOn("home", popGameOver, game.Back2Title);
		ui.rateBtn = ButtonOn("rate", popGameOver, ui.ShowRate).gameObject;

		GameObject popQuit = Node("quit popup", canvas, 0f, 0f, true);
		Label("quit question", popQuit, "Quit?");
		exitPopup = Node("exit popup", canvas, 0f, 0f, true);
		Label("exit question", exitPopup, "Exit the game?");
		ButtonOn("exit-yes", exitPopup, exit.ExitYes);
		ButtonOn("exit-no", exitPopup, exit.ExitNo);

		// The stage has no RectTransform, so the off-screen rule in Describe never hides it or its
		// children.
		GameObject stage = Node("game stage", null);
		baseRoad = Car("base road", stage, 0f, 0f);
		GameObject warningIcon = Car("warning icon", stage, 0f, 5f).gameObject;
		GameObject playerCar = Car("player car", stage, 0f, -4f).gameObject;
		// The player car is tagged "Player" and the walls are tagged "Wall".
		playerCar.tag = "Player";
		playerCar.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1.2f);
		player = playerCar.AddComponent<CarPlayerController>();
		player.playerCar = playerCar;
		// Walls are 0.4 wide, centred at -2.4 and 2.4, so their inner faces are at -2.2 and 2.2.
		Wall("left wall", stage, -2.4f);
		Wall("right wall", stage, 2.4f);

		// Traffic starts at y 7, 11 units above the player car at y -4.
		GameObject traffic = Node("traffic", stage, 0f, 7f);
		enemies = traffic.AddComponent<EnemyCarController>();
		enemies.baseRoad = baseRoad;
		// The slot order is part of the contract: 0 to 3 are ordinary traffic, 4 is the ambulance,
		// 5 the police car and 6 the truck. SpecialCarsOut in the tests counts slots 4 to 6.
		enemies.enemyCar = new Transform[7];
		for (int i = 0; i < 4; i++)
		{
			GameObject car = Enemy("traffic car " + i, traffic, 0f);
			car.AddComponent<EnemyCarInfo>();
			car.AddComponent<EnemyCar>().curBox = car.GetComponent<BoxCollider2D>();
			enemies.enemyCar[i] = car.transform;
		}
		GameObject ambulance = Enemy("ambulance", traffic, 0f);
		ambulance.AddComponent<EnemyAmbulanceCar>().audioSource = Sound(ambulance, 0f);
		GameObject police = Enemy("police car", traffic, 0f);
		EnemyPoliceCar policeCar = police.AddComponent<EnemyPoliceCar>();
		policeCar.audioSource = Sound(police, 0f);
		policeCar.trace = true;
		GameObject truck = Enemy("truck", traffic, 0f);
		truck.AddComponent<EnemyTruckCar>().upDir = true;
		enemies.enemyCar[4] = ambulance.transform;
		enemies.enemyCar[5] = police.transform;
		enemies.enemyCar[6] = truck.transform;
		// The special car is offset 0.6 to the right and is kept out of enemyCar.
		specialCar = Enemy("special car", traffic, 0.6f).AddComponent<EnemyCarSP>();

		GameObject roadPrefabs = Node("road prefabs", null);
		// The templates hang under an inactive root, so they are never active in the hierarchy and
		// Screen never prints them.
		roadPrefabs.SetActive(false);
		mapManager.mapPrefb = new Transform[3];
		for (int i = 0; i < mapManager.mapPrefb.Length; i++)
		{
			// The templates are named "road1" to "road3".
			SpriteRenderer road = Car("road" + (i + 1), roadPrefabs, 0f, 0f);
			road.gameObject.AddComponent<RoadData>();
			mapManager.mapPrefb[i] = road.transform;
		}

		ui.panelTitle = panelTitle;
		ui.panelSelectCars = panelSelectCars;
		ui.panelGame = panelGame;
		ui.popQuit = popQuit;
		ui.popGameOver = popGameOver;
		ui.gameStage = stage;
		exit.popupExit = exitPopup;
		game.carPlayerController = player;
		game.enemyCarController = enemies;
		state.carPlayerController = player;
		input.carPlayerController = player;
		scroll.gameStage = stage.transform;
		scroll.warningIcon = warningIcon;
		scroll.mapManager = mapManager;

		// The first frame runs here, so a new scene is already one frame in when the constructor
		// returns.
		Frames(1);
	}

	/// <summary>
	/// Presses the named button; a greyed, hidden or inactive one does nothing. False when there is
	/// no such button.
	/// </summary>
	public bool Click(string name)
	{
		(Button button, Action call) target;
		// An unknown name returns false, which makes the typed "click" command count as not known.
		if (!buttons.TryGetValue(name, out target))
			return false;
		// A known but greyed or hidden button still returns true; the press is just dropped.
		if (target.button.interactable && target.button.gameObject.activeInHierarchy)
			target.call();
		return true;
	}

	protected override bool Act(string[] words)
	{
		switch (words[0])
		{
			case "click":
				// The rest of the words are joined back with single spaces, so names containing a
				// space, such as "car 6", can be clicked.
				if (!Click(string.Join(" ", words, 1, words.Length - 1)))
					return false;
				break;
			// A swipe needs one number in pixels. A missing word throws IndexOutOfRangeException,
			// and a non-integer throws FormatException from Number.
			case "swipe":
				if (picker.gameObject.activeInHierarchy)
				{
					// The panel is moved between StartDrag and EndDrag so the picker handles it as
					// a finished drag. Example: from car 3 at -900, "swipe -250" leaves the panel
					// at -1150 before any snapping.
					picker.StartDrag();
					picker.panel.anchoredPosition += new Vector2(Number(words[1]), 0f);
					picker.EndDrag();
				}
				break;
			case "goto":
				if (picker.gameObject.activeInHierarchy)
					picker.GotoButton(Number(words[1]));
				break;
			case "drag":
				if (input.gameObject.activeInHierarchy)
				{
					// Only x is used, so "drag 100 200" is a 100-pixel drag to the right.
					input.OnBeginDrag(Pointer(words[1]));
					input.OnDrag(Pointer(words[2]));
				}
				break;
			case "release":
				if (input.gameObject.activeInHierarchy)
					input.OnEndDrag(Pointer("0"));
				break;
			default:
				return false;
		}
		// After every known scene command exactly one frame runs, even if the target was inactive
		// and nothing happened.
		Frames(1);
		return true;
	}

	protected override string Describe(GameObject o)
	{
		// A UI object more than 600 to either side is off the screen.
		if (o.transform is RectTransform && Math.Abs(o.transform.position.x) > 600f)
			return "";
		string shown = base.Describe(o);
		// The place is added only when x is not 0, so a centred UI object prints no place.
		if (o.transform is RectTransform && o.transform.position.x != 0f)
			shown += " at x " + Decimal(o.transform.position.x);
		// The player must be set before Describe runs; the constructor assigns it.
		return shown + (o == player.gameObject && player.jumped ? " jumping" : "");
	}

	Button ButtonOn(string name, GameObject parent, Action call, float x = 0f)
	{
		Button button = Node(name, parent, x, 0f, true).AddComponent<Button>();
		// The name is registered here, so only buttons made through ButtonOn can be clicked.
		buttons[name] = (button, call);
		return button;
	}

	static Text Label(string name, GameObject parent, string words = "")
	{
		Text text = Node(name, parent, 0f, 0f, true).AddComponent<Text>();
		text.text = words;
		return text;
	}

	static Image Arrow(string name, GameObject parent)
	{
		Image image = Node(name, parent, 0f, 0f, true).AddComponent<Image>();
		image.color = new Color(1f, 1f, 1f, 0.2f);
		return image;
	}

	static DOTweenAnimation Tween(string name, GameObject parent)
	{
		return Node(name, parent, 0f, 0f, true).AddComponent<DOTweenAnimation>();
	}

	static AudioSource Sound(string name, GameObject parent, float clipLength)
	{
		return Sound(Node(name, parent), clipLength);
	}

	static AudioSource Sound(GameObject on, float clipLength)
	{
		AudioSource source = on.AddComponent<AudioSource>();
		source.clipLength = clipLength;
		return source;
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = new Sprite(name + i);
		return sprites;
	}

	static SpriteRenderer Car(string name, GameObject parent, float x, float y)
	{
		SpriteRenderer renderer = Node(name, parent, x, y).AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite(name);
		return renderer;
	}

	static GameObject Enemy(string name, GameObject traffic, float x)
	{
		GameObject car = Car(name, traffic, x, 0f).gameObject;
		car.AddComponent<BoxCollider2D>().size = new Vector2(0.7f, 1.4f);
		car.AddComponent<CarCrash>();
		return car;
	}

	static void Wall(string name, GameObject stage, float x)
	{
		GameObject wall = Node(name, stage, x, 0f);
		wall.tag = "Wall";
		wall.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 20f);
	}

	static PointerEventData Pointer(string x)
	{
		// Only x is set; y stays 0 for every pointer.
		return new PointerEventData { position = new Vector2(Number(x), 0f) };
	}
}

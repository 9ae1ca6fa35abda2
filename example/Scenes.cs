// The scenes of the build, laid out in code as the engine's scene files would hold them: objects,
// names, tags, references and the inspector's settings, with blank textures and clips where the art
// would be. 0 Loading, 1-5 the levels, 7 MainMenu; nothing is known of scene 6.
using UnityEngine;

public static class Scenes
{
  /// <summary>
  /// The i-th name labels the i-th shop and its child labels, and that shop's detail is set to
  /// (Shop.Detail)i, so MainMenu's loop of five reads one entry per pass.
  /// </summary>
  static readonly string[] parts = { "Engine", "Suspension", "Rotation", "Fuel", "Tires" };

  public static void Register()
  {
    // Host.Start loads scene 0 first. No layout is added for index 6, and Engine.LoadLevel looks
    // its index up directly in the dictionary, which throws for an index never added.
    Engine.AddScene(0, "Loading", () => Obj("Loading").AddComponent<LoadingLogic>());
    // Every level index gets the same Level layout. Level does not read the index, but
    // Engine.LoadLevel sets Application.loadedLevel before the layout runs.
    for (int i = 1; i <= 5; i++) Engine.AddScene(i, "Level" + i, Level);
    // Application.LoadLevel("MainMenu") reaches this index through Engine.SceneIndex, which
    // matches on this name.
    Engine.AddScene(7, "MainMenu", MainMenu);
  }

  /// <summary>
  /// The parent is set before localPosition, so x and y are offsets from the parent:
  /// Obj("LeftProbe", car, -2.2f, -1.1f) sits 2.2 left of the car's origin and 1.1 below it. An
  /// object made with active false gets no Awake on its components until something activates it.
  /// Find, Live and Host's show and click skip it and its children.
  /// </summary>
  static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
  {
    var go = new GameObject(name);
    if (parent != null) go.transform.parent = parent.transform;
    go.transform.localPosition = new Vector3(x, y);
    go.SetActive(active);
    return go;
  }

  /// <summary>
  /// Host's show prints each enabled label on an active object as its object's name, a colon and
  /// its text, so these names are what the text host shows.
  /// </summary>
  static UILabel Label(string name, GameObject parent, string text = "")
  {
    var label = Obj(name, parent).AddComponent<UILabel>();
    label.text = text;
    return label;
  }

  /// <summary>
  /// Engine.Triggers reports a pair only when at least one of the two boxes is a trigger, so two
  /// solid boxes, such as a wheel and the ground, never raise OnTriggerEnter. Depth is fixed at 1.
  /// </summary>
  static Collider Box(GameObject go, float width, float height, bool trigger = false)
  {
    var box = go.AddComponent<Collider>();
    box.size = new Vector3(width, height, 1);
    box.isTrigger = trigger;
    return box;
  }

  static AudioClip Clip(string name) { return new AudioClip { name = name }; }

  /// <summary>
  /// The callers pass the panel the button leads to as show and the panel it sits in as hide.
  /// </summary>
  static BackBtn Back(string name, GameObject parent, GameObject show, GameObject hide)
  {
    var back = Obj(name, parent).AddComponent<BackBtn>();
    back.show = show;
    back.hide = hide;
    return back;
  }

  static void MainMenu()
  {
    // One pair of textures is shared by the volume button, every car button and every level
    // button.
    var on = new Texture { name = "on" };
    var off = new Texture { name = "off" };
    // Selection, tuning, start values, sound and music sit on this one object, so each of these
    // components can reach the others with GetComponent. The tag lets them be found with
    // FindWithTag while the object is active.
    var sc = Obj("SelectedCar");
    sc.tag = "SelectedCar";
    var selected = sc.AddComponent<SelectedCar>();
    selected.cars = new GameObject[5];
    // Car returns a prefab, so none of these five cars is found or run until one is instantiated.
    for (int i = 0; i < 5; i++) selected.cars[i] = Car(i);
    sc.AddComponent<ParamsController>().carParams = new Params();
    var sp = sc.AddComponent<StartParametres>();
    sp.motor = 100; sp.rotate = 3; sp.tires = 100; sp.suspens = 100; sp.speed = 40; sp.gas = 100;
    sc.AddComponent<AudioSource>();
    sc.AddComponent<SoundController>().sounds = new[] { Clip("Menu music"), Clip("Game music") };
    Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();
    Obj("Banner").AddComponent<ReklamaSwitch>().show = true;
    Obj("Coins").AddComponent<UILabel>().gameObject.AddComponent<MoneyLabel>();
    var volume = Obj("Volume").AddComponent<VolumeButton>();
    volume.sp = volume.gameObject.AddComponent<UITexture>();
    volume.on = on; volume.off = off;
    // HelpPanel starts inactive, so HelpText is not shown and HelpClose, its child, cannot be
    // clicked until Help's ShowHide (show true) opens it. HelpClose keeps show false.
    var help = Obj("HelpPanel", active: false);
    Label("HelpText", help, "Pick a car, upgrade it, pick a level and drive.");
    var helpOpen = Obj("Help").AddComponent<ShowHide>();
    helpOpen.show = true; helpOpen.obj = help;
    Obj("HelpClose", help).AddComponent<ShowHide>().obj = help;

    // Only Vehicles starts active, so at first only the car buttons can be clicked: "click Car1"
    // finds its object, while "click Engine" reports no active object until Upgrades is activated.
    var vehicles = Obj("Vehicles");
    var upgrades = Obj("Upgrades", active: false);
    var levels = Obj("Levels", active: false);
    var ready = Obj("Ready", active: false);
    // These arrays are sized to the loops below (five cars, shops and levels, four packs) and are
    // filled slot by slot there.
    var json = Obj("Params").AddComponent<JSonserial>();
    json.vehicles = vehicles;
    json.vehicle = new VehicleBtn[5];
    json.levelsButton = new DistanceLabes[5];
    json.shop = new Shop[5];
    json.inAppCount = new UILabel[4];
    json.inAppPrice = new UILabel[4];
    var check = json.gameObject.AddComponent<CheckParams>();
    // The stub's WWW fetches these local addresses for real, with a ten second timeout. When
    // nothing answers, the download faults, its text stays empty and its error holds the message.
    check.versionUrl = "http://localhost:8080/version.txt";
    check.parametersUrl = "http://localhost:8080/params.txt";
    for (int i = 0; i < 5; i++)
    {
      // Object names count from 1 while carIndex counts from 0, so Car1 has carIndex 0.
      string n = "Car" + (i + 1);
      var v = Obj(n, vehicles, i * 10).AddComponent<VehicleBtn>();
      v.carIndex = i; v.show = upgrades; v.hide = vehicles; v.on = on; v.off = off;
      v.label = Label(n + "Name", v.gameObject);
      v.costLabel = Label(n + "Cost", v.gameObject);
      // A disabled label is left out of Host's show.
      v.costLabel.enabled = false;
      v.sprite = v.gameObject.AddComponent<UITexture>();
      v.lockObjects = new[] { Obj(n + "Lock", v.gameObject, active: false) };
      v.gameObject.AddComponent<AudioSource>();
      json.vehicle[i] = v;

      string p = parts[i];
      var shop = Obj(p, upgrades, i * 10).AddComponent<Shop>();
      shop.detail = (Shop.Detail)i;
      shop.levelLabel = Label(p + "Level", shop.gameObject);
      shop.costLabel = Label(p + "Cost", shop.gameObject);
      shop.coin = Obj(p + "Coin", shop.gameObject);
      shop.audio = shop.gameObject.AddComponent<AudioSource>();
      json.shop[i] = shop;
      // Each shop gets five bars, 25 in all, each named from the shop number and the bar type: i 0
      // and t 2 give "Bar1rotation". They sit inside the inactive Upgrades panel, so a search for
      // the "Indi" tag does not return them until that panel is active.
      for (int t = 0; t < 5; t++)
      {
        var bar = Obj("Bar" + (i + 1) + (IndType)t, upgrades, i * 10, t);
        bar.tag = "Indi";
        bar.transform.localScale = new Vector3(28, 2, 1);
        var indicator = bar.AddComponent<Indicators>();
        indicator.type = (IndType)t; indicator.carIndex = i;
        indicator.ind = Obj(bar.name + "Mark", bar);
      }

      n = "Level" + (i + 1);
      // levelNumber runs from 1 to 5, the same numbers as the scene indexes that Register gives
      // the levels.
      var level = Obj(n, levels, i * 10).AddComponent<DistanceLabes>();
      level.levelNumber = i + 1; level.show = ready; level.hide = levels; level.on = on; level.off = off;
      level.label = Label(n + "Best", level.gameObject);
      level.levelLable = Label(n + "Label", level.gameObject);
      level.nextPoint = Label(n + "Reach", level.gameObject);
      level.levelName = Label(n + "Name", level.gameObject);
      level.sprite = level.gameObject.AddComponent<UITexture>();
      level.lockText = Obj(n + "Lock", level.gameObject, active: false);
      level.coin = Obj(n + "Coin", level.gameObject, active: false);
      level.buy = Obj(n + "Go", level.gameObject);
      level.buy.AddComponent<BuiIT>().dist = level;
      level.gameObject.AddComponent<AudioSource>();
      json.levelsButton[i] = level;
    }
    // The four packs, with skus coins1 to coins4, are made at top level and so are active from the
    // start. The stub store answers each purchase unpaid.
    for (int k = 0; k < 4; k++)
    {
      string n = "Pack" + (k + 1);
      var pack = Obj(n);
      pack.AddComponent<Purchase>().sku = "coins" + (k + 1);
      json.inAppCount[k] = Label(n + "Count", pack);
      json.inAppPrice[k] = Label(n + "Price", pack);
    }
    // These buttons run the panels back along the forward path: Vehicles to Upgrades through a car
    // button, Upgrades to Levels through ToLevels, and Levels to Ready through a level button.
    Back("UpgradesBack", upgrades, vehicles, upgrades);
    Back("ToLevels", upgrades, levels, upgrades);
    Back("LevelsBack", levels, upgrades, levels);
    Back("ReadyBack", ready, levels, ready);
    // Start sits inside Ready, so it can be clicked only once Ready is active.
    Obj("Start", ready).AddComponent<StartLevel>();
  }

  /// <summary>A car prefab; its lose frame is part of it, so each car made from it has its own.</summary>
  static GameObject Car(int i)
  {
    var car = Obj("Vehicle" + (i + 1));
    // The body is tagged Player2 and its wheels Player. The body's 5 by 1 box is solid, so it
    // raises OnTriggerEnter only against trigger boxes such as fuel, coins and RoadEnd.
    car.tag = "Player2";
    Box(car, 5, 1);
    var flips = car.AddComponent<Flips>();
    flips.fromLeftCheck = Obj("LeftProbe", car, -2.2f, -1.1f);
    flips.fromRightCheck = Obj("RightProbe", car, 2.2f, -1.1f);
    var input = car.AddComponent<InputManager>();
    input.p = Obj("Dust", car).AddComponent<ParticleSystem>();
    input.pw = Obj("DustBack", car).AddComponent<ParticleSystem>();
    car.AddComponent<Vehicle2D>();
    var parameters = car.AddComponent<CarParameters>();
    parameters.backWheel = Wheel("BackWheel", car, -1.5f);
    parameters.frontWheel = Wheel("FrontWheel", car, 1.5f);
    car.AddComponent<MainController>();
    // The frame starts inactive, so its ReklamaFinish and BackToMainMenu get no Awake, and its
    // label stays out of show, until it is activated.
    var lose = Obj("LoseFrame", car, active: false);
    lose.AddComponent<ReklamaFinish>();
    Label("LoseTitle", lose, "Out of fuel");
    Obj("Menu", lose).AddComponent<BackToMainMenu>();
    car.AddComponent<RayChecker>().LoseFrame = lose;
    // Prefab unregisters the tree as it stands, so every child must be made before this call. An
    // object parented to the car afterwards would stay registered and would be found and run on
    // its own.
    return Engine.Prefab(car);
  }

  static Rigidbody Wheel(string name, GameObject car, float x)
  {
    // The wheels sit 1.5 either side of the body's centre and 0.5 below it, each with a solid 1 by
    // 1 box.
    var wheel = Obj(name, car, x, -0.5f);
    wheel.tag = "Player";
    Box(wheel, 1, 1);
    return wheel.AddComponent<Rigidbody>();
  }

  /// <summary>
  /// A level: the car starts at CarSpawn on the first road piece, whose end lays the next one.
  /// </summary>
  static void Level()
  {
    // CarSpawn is 1.5 above the top of the first piece's ground, which is at y 129.
    Obj("CarSpawn", null, 0, 130.5f).AddComponent<CarSpawn>();
    Obj("FromCount", null, 0, 130.5f);
    var first = Road("Road");
    // Placed at x -10, the piece starts 10 left of CarSpawn, and its spawn child ends up at x 115.
    first.transform.position = new Vector3(-10, 129);
    var generator = Obj("Generator").AddComponent<LevelGenerate>();
    // The first piece stays live, while RoadA and RoadB are only templates. Each Road call also
    // makes its own fuel and decoration prefabs.
    generator.road = new[] { Engine.Prefab(Road("RoadA")), Engine.Prefab(Road("RoadB")) };
    generator.roadIndexes = new[] { 0, 1 };
    // FindChild looks at direct children only, and "spawn" is one of them.
    generator.spawnPoint = first.transform.FindChild("spawn").gameObject;
    Label("Count", null);
    Label("Money", null);
    // These are plain objects with only a transform, so GameObject.Find by these names finds them
    // while they are active.
    foreach (string name in new[] { "FuelObject", "Pause", "LeftGameUIAncor", "RightGameUIAncor", "FailCamera" }) Obj(name);
    Obj("Gas").AddComponent<CarButtonController>().forward = true;
    Obj("Brake").AddComponent<CarButtonController>().forward = false;
    Obj("Poly").AddComponent<StartSession>();
    var audioMoney = Obj("Audiomoney");
    audioMoney.AddComponent<AudioSource>();
    audioMoney.AddComponent<MoneySound>().clip = Clip("Coin");
    Obj("MainCamera").AddComponent<CameraTracer>();
    // The menu sets its banner to show, while the levels set theirs not to.
    Obj("Banner").AddComponent<ReklamaSwitch>().show = false;
  }

  /// <summary>
  /// A road piece 125 long: ground "_collider" with its top at the piece's y, terrain nodes every
  /// 0.5, "spawn" at its end, a CreateRoad trigger near the end and three coin groups.
  /// </summary>
  static GameObject Road(string name)
  {
    var road = Obj(name);
    var terrain = road.AddComponent<e2dTerrain>();
    // This makes 251 nodes at y 0, running from x 0 to 125 in steps of 0.5 (i 250 gives 125).
    for (int i = 0; i <= 250; i++) terrain.TerrainCurve.Add(new e2dTerrainNode { position = new Vector2(i * 0.5f, 0) });
    // Fuel is made at top level, not under the road, so it becomes a separate prefab. Instantiate
    // remaps only references into the cloned tree, so every clone of this piece points at this one
    // fuel prefab, and the same holds for the decorations.
    var fuel = Obj("Fuel");
    Box(fuel, 1, 1, true);
    fuel.AddComponent<AddFuelAndMoney>();
    road.AddComponent<GenerateRoad>().fuel = Engine.Prefab(fuel);
    road.AddComponent<InstatiateDecorations>().decorations = new[] { Engine.Prefab(Obj("Tree")), Engine.Prefab(Obj("Rock")) };
    // Centred at x 62.5 and y -5, the 125 by 10 ground spans x 0 to 125 and y -10 to 0.
    Box(Obj("_collider", road, 62.5f, -5), 125, 10);
    Obj("spawn", road, 125, 0);
    // RoadEnd sits 25 before the end of the piece.
    Box(Obj("RoadEnd", road, 100, 1.5f), 1, 5, true).gameObject.AddComponent<CreateRoad>();
    var coins = Obj("Coins", road).AddComponent<MoneyController>();
    coins.mass = new GameObject[3];
    for (int g = 0; g < 3; g++)
    {
      // The groups sit at x 15, 35 and 55. Group g holds g + 3 coins 1.5 apart, so 3, 4 and 5
      // coins, 12 in all; at addmoney 5 each, they give 60 per piece.
      coins.mass[g] = Obj("CoinGroup" + (g + 1), coins.gameObject, 15 + 20 * g, 1.5f);
      for (int k = 0; k <= g + 2; k++)
      {
        var coin = Obj("Coin", coins.mass[g], k * 1.5f);
        Box(coin, 1, 1, true);
        var pickup = coin.AddComponent<AddFuelAndMoney>();
        pickup.money = true;
        pickup.addmoney = 5;
      }
    }
    return road;
  }
}

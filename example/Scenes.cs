/*
 * Builds in code every object the scenes and prefabs hold, so the game scripts find their
 * inspector fields already set. Register makes the car and card prefabs once and gives Host one
 * builder per scene name; each builder runs when its scene is loaded. Panel and Wire fill a view's
 * public fields by reflection, creating one child object named after each field. That naming is
 * what lets Program's tap, pick and look commands find objects by field name. Garage builds the
 * menu scene around a GameContext object. Race builds a track from the waypoint loop, driven
 * forward or in reverse, together with the in-race views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game: builds what the scenes would hold ("Garage", the race scenes named in MapView.sceneName,
/// and "Guide"), wired as the inspector would, and the prefabs (cars, AI cars, track cards) the scenes point at.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index 0 is the forward track and index 1 the reversed one, as Register wires them. The array
    /// has two entries, the same count as GameData.sceneNum.
    /// </summary>
    public static readonly string[] RaceScenes = { "Track1", "Track2" };

    /// <summary>
    /// Each name becomes one AudioClip in SoundManager.clips, in this order.
    /// </summary>
    static readonly string[] clipNames = { "TapOK", "TapLightly", "TapList", "menu_play", "click", "Nos1", "Nos2" };

    /// <summary>The track's waypoints: a closed loop with a jump (the raised point) and right-angled corners.</summary>
    static readonly Vector3[] track =
    {
        new Vector3(0, 0, 0), new Vector3(0, 0, 70), new Vector3(0, 4, 100), new Vector3(0, 0, 130),
        new Vector3(120, 0, 130), new Vector3(120, 0, 0)
    };

    /// <summary>
    /// Player car prefabs, built once per Register and shared by every Garage built later. Index i
    /// is named "Car" + i.
    /// </summary>
    static PlayShare[] cars;
    /// <summary>
    /// AI prefabs lack PlayShare, and their names Car0 to Car4 repeat those of the first player
    /// cars.
    /// </summary>
    static GameObject[] aiCars;
    static GameObject card;

    public static void Register(bool isTest)
    {
        // The count of 14 matches the 14 entries of each car array in GameData.
        cars = Enumerable.Range(0, 14).Select(i => MakeCar("Car" + i, true).GetComponent<PlayShare>()).ToArray();
        aiCars = Enumerable.Range(0, 5).Select(i => MakeCar("Car" + i, false)).ToArray();
        card = MakeCard();
        // The lambdas capture isTest and run only when the scene is loaded.
        Host.Register("Garage", () => Garage(isTest));
        Host.Register(RaceScenes[0], () => Race(true, false));
        Host.Register(RaceScenes[1], () => Race(false, false));
        // The tutorial reuses the forward layout, with isGuide set.
        Host.Register("Guide", () => Race(true, true));
    }

    /// <summary>
    /// A null parent leaves the object at the scene root. Passing active as false makes it start
    /// hidden.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Wires a panel as the inspector would: the component on an always-active object under the canvas, its UIGameObject a
    /// hidden child, and an object named after each of its unset UI fields. A layout line "parent: a b" puts fields a and
    /// b inside field parent's object; names listed in hidden start inactive.
    /// </summary>
    static T Panel<T>(Transform canvas, string layout = "", string hidden = "") where T : PanelBase<T>, new()
    {
        // The component sits on an object named after its type. The root takes the type name
        // without "View", so MenuView gets "Menu", and the root starts inactive.
        T view = Add<T>(typeof(T).Name, canvas);
        view.UIGameObject = Make(typeof(T).Name.Replace("View", ""), view.transform, false);
        Wire(view, view.UIGameObject.transform, layout, hidden);
        return view;
    }

    static void Wire(Component view, Transform root, string layout, string hidden)
    {
        // Maps each child field name to its parent field name. For example, "imgUp: txtMaxSpeed"
        // stores parents["txtMaxSpeed"] = "imgUp".
        Dictionary<string, string> parents = new Dictionary<string, string>();
        foreach (string line in layout.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            // The Trim is needed because a layout line after ';' may begin with a space, as in ";
            // btnUnLockedUrban: ...".
            string[] p = line.Split(':');
            foreach (string child in p[1].Split(' ', StringSplitOptions.RemoveEmptyEntries)) parents[child] = p[0].Trim();
        }
        // An empty hidden string splits to one empty name, which matches no field, so nothing is
        // hidden.
        string[] hide = hidden.Split(' ');
        // DeclaredOnly keeps inherited fields such as UIGameObject out, so Wire never replaces the
        // root.
        FieldInfo[] fields = view.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        Func<string, int> depth = null;
        // Depth is the length of a field's parent chain. For example, txtUnLockedAmateur →
        // btnUnLockedAmateur → imgSelectGameLevel gives depth 2. Sorting by depth ensures a
        // parent's object exists before its children look it up. The lambda is declared as null
        // first so it can call itself.
        depth = n => parents.TryGetValue(n, out string p) ? 1 + depth(p) : 0;
        foreach (FieldInfo f in fields.OrderBy(f => depth(f.Name)))
        {
            // Fields set beforehand, such as a card's stars, are skipped. A preset field can still
            // serve as a parent.
            if (f.GetValue(view) != null) continue;
            // A parent field must hold a Component; its transform becomes the parent of the new
            // object.
            Transform parent = parents.TryGetValue(f.Name, out string p) ? ((Component)fields.First(x => x.Name == p).GetValue(view)).transform : root;
            GameObject go = Make(f.Name, parent, !hide.Contains(f.Name));
            Type t = f.FieldType;
            // A GameObject field receives the new object itself and a RectTransform field its
            // transform. A Component field receives a new component of the field's exact type. Any
            // other type leaves the field unset and the object inactive.
            if (t == typeof(GameObject)) f.SetValue(view, go);
            else if (t == typeof(RectTransform)) f.SetValue(view, go.transform);
            else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(view, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null));
            else go.SetActive(false);
        }
    }

    /// <summary>
    /// Objects are named with an index suffix, for example star0, star1 and star2.
    /// </summary>
    static Image[] Images(string name, Transform parent, int count)
    {
        return Enumerable.Range(0, count).Select(i => Add<Image>(name + i, parent)).ToArray();
    }

    static GameObject MakeCar(string name, bool player)
    {
        GameObject go = Host.MarkAsset(new GameObject(name));
        // Only player cars get PlayShare, which Register reads back.
        if (player) go.AddComponent<PlayShare>();
        RCC_CarControllerV3 car = go.AddComponent<RCC_CarControllerV3>();
        RCC_AICarController ai = go.AddComponent<RCC_AICarController>();
        ai.carController = car;
        ai.maximumSpeed = 100;
        car.rigid = go.AddComponent<Rigidbody>();
        // Every prefab gets the same values, equal to car 0's entries in GameData: speed 150,
        // acceleration 2000 and brake 2000.
        car.maxspeed = 150;
        car.engineTorque = 2000;
        car.brakeTorque = 2000;
        car.maxEngineRPM = 7000;
        car.FrontLeftWheelCollider = Add<WheelCollider>("FrontLeftWheel", go.transform);
        car.FrontRightWheelCollider = Add<WheelCollider>("FrontRightWheel", go.transform);
        car.RearLeftWheelCollider = Add<WheelCollider>("RearLeftWheel", go.transform);
        car.RearRightWheelCollider = Add<WheelCollider>("RearRightWheel", go.transform);
        car.NOSSound = Add<AudioSource>("NOS", go.transform);
        car.engineSoundOn = Add<AudioSource>("Engine", go.transform);
        car.engineSoundOn.loop = true;
        // Both flame objects start inactive.
        car.Flame1 = Make("Flame1", go.transform, false);
        car.Flame2 = Make("Flame2", go.transform, false);
        return go;
    }

    static GameObject MakeCard()
    {
        GameObject go = Host.MarkAsset(new GameObject("MapSelect"));
        ((RectTransform)go.transform).sizeDelta = new Vector2(280, 120);
        MapSelect m = go.AddComponent<MapSelect>();
        // The stars are set before Wire, so Wire leaves them alone. Because imgLocked is hidden,
        // the lock image starts off.
        m.stars = Images("star", go.transform, 3);
        Wire(m, go.transform, "", "imgLocked");
        return go;
    }

    static Transform Canvas()
    {
        return Add<CanvasScaler>("Canvas", null).transform;
    }

    static MessageWindow Message(Transform canvas)
    {
        MessageWindow w = Add<MessageWindow>("MessageWindow", canvas);
        w.txt = Add<Text>("txtMessage", w.transform);
        return w;
    }

    static void Garage(bool isTest)
    {
        GameObject context = new GameObject("GameContext");
        GameContext gc = context.AddComponent<GameContext>();
        gc.isTest = isTest;
        // GameContext receives the 14 player car prefabs and the 5 AI prefabs.
        gc.prefabs = cars;
        gc.AICars = aiCars;
        SoundManager sound = context.AddComponent<SoundManager>();
        sound.musicAudioCSource = Add<AudioSource>("Music", context.transform);
        sound.btnAudioSource = Add<AudioSource>("ButtonSound", context.transform);
        sound.clips = clipNames.Select(n => new AudioClip(n)).ToArray();
        context.AddComponent<StoreClass>();

        Transform canvas = Canvas();
        Add<UIAnimation>("UIAnimation", canvas);
        MenuView menu = Panel<MenuView>(canvas);
        menu.txtTapToPlay.text = "TAP TO PLAY";
        menu.messageWindow = Message(canvas);
        menu.sign = Add<Sign>("Sign", canvas);
        // The stats popup starts closed; CarsView's btnCloseUp closes it again after it is opened.
        CarsView carsView = Panel<CarsView>(canvas, "imgUp: txtMaxSpeed txtAcc txtBrake txtFuel btnCloseUp", "imgUp");
        MapView map = Add<MapView>("MapView", canvas);
        // Fields set here before Wire, such as UIGameObject, are left untouched by Wire.
        map.UIGameObject = Make("Map", map.transform, false);
        // The map view points at the garage panel's root object.
        map.carContatiner = carsView.UIGameObject;
        map.selectMap = card;
        map.sceneName = RaceScenes;
        // One blank Sprite per race scene, so sceneSprite lines up with sceneName.
        map.sceneSprite = RaceScenes.Select(n => new Sprite()).ToArray();
        // There are four car-limit texts and five mode names; Map picks modes with id % 5.
        map.cardes = new[] { "Any car", "Street cars only", "Sport cars only", "Super cars only" };
        map.modename = new[] { "Classics", "Limit Time", "1 VS 1", "Test Drive", "Weed Out" };
        map.modedes = new[] { "Finish in the top three", "Beat the clock", "Beat one rival", "Win the test drive", "Last car out every 20 s" };
        // Each tier's unlock text sits inside its unlock button, which sits inside
        // imgSelectGameLevel. The map picker, the Nos ad prompt, the mask and Load all start
        // inactive.
        Wire(map, map.UIGameObject.transform,
            "TopRct: btnBack btnOpenShop btnGetNos btnGetFree txtPlayerTickets txtPlayerCoins txtPlayerNos txtPlayerStars;" +
            "imgSelectGameLevel: btnAmateur btnUrban btnClub btnProfessional btnClassic btnUnLockedAmateur btnUnLockedUrban btnUnLockedClub btnUnLockedProfe btnUnLockedClassic txtstarAmateur txtstarUrban txtstarClub txtstarProfessional txtstarClassic;" +
            "btnUnLockedAmateur: txtUnLockedAmateur; btnUnLockedUrban: txtUnLockedUrban; btnUnLockedClub: txtUnLockedClub; btnUnLockedProfe: txtUnLockedProfe; btnUnLockedClassic: txtUnLockedClassic;" +
            "imgSelectGameMap: mapContainer imgCurrentMap BottomRct; BottomRct: btnPlay imgBtnPlayFrom txtLimitCar txtBestTime txtMapDes;" +
            "imgShowAdGetNos: btnOk btnCancel btnClose",
            "imgSelectGameMap imgShowAdGetNos imgMask Load");
        map.txtLimitCar.gameObject.AddComponent<ColorAni>();
        map.Load.AddComponent<SceneLoader>();
        ShopView shop = Add<ShopView>("ShopView", canvas);
        shop.UIGameObject = Make("Shop", shop.transform, false);
        Wire(shop, shop.UIGameObject.transform, "", "");
        // Buttons are named "btn" + product id. The first 11 go under imgNomal and the rest under
        // imgNos, so Wire must already have created both.
        shop.btnProducts = ShopView.productIds.Select((id, i) => Add<Button>("btn" + id, (i < 11 ? shop.imgNomal : shop.imgNos).transform)).ToArray();
        Panel<SetView>(canvas, "imgSet: btnSound btnBlur btnClose txtSound txtBlur imgSound imgBlur dropCamera dropControl musicSlider soundSlider");
        PopularizeView pop = Panel<PopularizeView>(canvas);
        // The icons, xcs and names arrays each hold three entries.
        pop.icons = new[] { new Sprite(), new Sprite(), new Sprite() };
        pop.xcs = new[] { new Sprite(), new Sprite(), new Sprite() };
        pop.tgNane = new[] { "Game 1", "Game 2", "Game 3" };
        Panel<ShareView>(canvas);
    }

    static void Race(bool isForward, bool isGuide)
    {
        RCC_AIWaypointsContainer rankWay = Add<RCC_AIWaypointsContainer>("RankWaypoints", null);
        // The waypoints W0 to W5 follow the track loop in order.
        rankWay.waypoints = track.Select((p, i) => Make("W" + i, rankWay.transform).transform).ToList();
        for (int i = 0; i < track.Length; i++) rankWay.waypoints[i].position = track[i];
        RCC_AIWaypointsContainer route = rankWay;
        if (!isForward)
        {
            route = Add<RCC_AIWaypointsContainer>("BackwardRoute", null);
            // The reversed route keeps W0 first and then runs W5, W4, W3, W2, W1. It reuses the
            // same transforms, so both containers share positions.
            route.waypoints = rankWay.waypoints.Take(1).Concat(rankWay.waypoints.Skip(1).Reverse()).ToList();
        }
        // The cars start behind the finish line (waypoint 0), on the last segment, facing it.
        Vector3 last = isForward ? track[track.Length - 1] : track[1];
        // Forward: last is (120,0,0) and dir is (-1,0,0), so the spawns sit at x = 20, 30, 40 and
        // 50 on the z = 0 straight. Backward: last is (0,0,70), dir is (0,0,-1), and the spawns
        // sit at z = 20 to 50.
        Vector3 dir = (track[0] - last).normalized;
        Transform[] spawns = new Transform[4];
        for (int i = 0; i < spawns.Length; i++)
        {
            spawns[i] = Make("Spawn" + i, null).transform;
            spawns[i].position = track[0] - dir * (20 + 10 * i);
            spawns[i].rotation = Quaternion.LookRotation(dir);
        }

        // Fuel pickups halfway along the straights: one a lap on a race track, one on each straight in the tutorial,
        // where a pickup gives 30% of its fuel.
        Vector3[] pickups = { new Vector3(0, 0, 35), new Vector3(120, 0, 65), new Vector3(60, 0, 130), new Vector3(60, 0, 0) };
        // Race tracks get only the pickup at (0,0,35); the tutorial gets all four.
        foreach (Vector3 p in pickups.Take(isGuide ? pickups.Length : 1)) Add<FullPickup>("FullPickup", null).transform.position = p;

        Camera cam = Add<Camera>("Camera", null);
        // The camera starts disabled, and its blur effect is added switched off.
        cam.enabled = false;
        RCC_Camera rccCamera = cam.gameObject.AddComponent<RCC_Camera>();
        rccCamera.cam = cam;
        cam.gameObject.AddComponent<RadialBlurEffect2>().enabled = false;

        GamePlay play = Add<GamePlay>("GamePlay", null);
        play.isGuide = isGuide;
        play.rankWay = rankWay;
        // The player starts at spawns[3], the furthest back at 50 units, and the three rivals take
        // the nearer spawns. currentRankWayPoint is the waypoint behind the start line: index 5
        // forward, 1 backward, matching last.
        play.currentLevel = new Level
        {
            isForward = isForward,
            playerSpawnPoint = spawns[3],
            currentRankWayPoint = isForward ? track.Length - 1 : 1,
            startRank = 0,
            endRank = 0,
            lapOutStart = true,
            fireEndPos = Make("FireEnd", null, false),
            routes = new[] { route },
            spawnPoints = spawns.Take(3).ToArray()
        };
        play.gameObject.AddComponent<PoolManager>();
        InputSystem input = play.gameObject.AddComponent<InputSystem>();
        // Three controllers start inactive, one per control choice 0 to 2 offered by GuideView.
        input.controllers = Enumerable.Range(0, 3).Select(i => Make("Controller" + i, play.transform, false)).ToArray();

        Transform canvas = Canvas();
        Panel<GameView>(canvas);
        GameInfoView info = Add<GameInfoView>("GameInfoView", canvas);
        info.UIGameObject = Make("GameInfo", info.transform, false);
        // The field is set here, inside an Elimination object that starts hidden, so Wire skips
        // it.
        info.txtNexteltminationTime = Add<Text>("txtNexteltminationTime", Make("Elimination", info.UIGameObject.transform, false).transform);
        // The bonus timers, limit time, nitro flash and imgNiXing all start hidden.
        Wire(info, info.UIGameObject.transform, "", "txtFullTime txtFlyTime txtSafeTime txtLimitTime imgFull2 imgNiXing");
        PauseView pause = Panel<PauseView>(canvas,
            "imgPause: btnResume btnMenu btnShowSet btnRestart btnGame1 btnGame2 btnGetFreeCoins btnGetFreeNosP;" +
            "imgSet: btnSound txtSound imgSound btnBlur txtBlur imgBlur dropCamera dropControl musicSlider soundSlider btnCloseSet;" +
            "imgNos: btnGetFreeNos btnNosResume btnNos0 btnNos1 btnNos2", "imgSet imgNos Load");
        OverView over = Panel<OverView>(canvas,
            "imgOverSettle: btnRank btnLevel btnShare btnRestart btnNext btnGetFreeNos btnGetFreeCoins btnRate txtRank txtTime txtFlyTime txtFlyCoins txtNitroTime txtNitroCoins txtSafeTime txtSafeCoins txtCoins;" +
            "imgUP: btnGarageGift btnGarageNextCar btnGarageUpCar btnCloseUp; imgRate: btnRate2 btnClose btnGame1 btnGame2");
        // The result stars start gray.
        over.stars = Images("star", over.imgOverSettle.transform, 3);
        foreach (Image star in over.stars) star.color = Color.gray;
        over.messageWindow = Message(canvas);
        // The control buttons sit inside imgSelectControl, and the nitro hint starts hidden.
        Panel<GuideView>(canvas, "imgSelectControl: btnControl0 btnControl1 btnControl2", "imgHint");
    }
}

/*
 * Runs the race-selection screen: first a panel of five map groups with star totals and unlock
 * buttons, then, once a group is picked, a scrollable grid of map cards plus details of the
 * selected map. Awake wires every button, and the Start coroutine records the resting positions of
 * the sliding panels, which the show methods later use as animation endpoints. Picking a group
 * goes through SelectedLevel, ShowSelectGameMaps, ShowSelectGameMapList and ShowSelectMap, and
 * card clicks return through MapClick. The card objects in mapList and MapManager's currentMap are
 * the state these steps share.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MapView : PanelBase<MapView>
{
    public Button btnBack;

    public Button btnPlay;

    public Button btnAmateur;

    public Button btnUnLockedAmateur;

    public Button btnUrban;

    public Button btnUnLockedUrban;

    public Button btnClub;

    public Button btnUnLockedClub;

    public Button btnProfessional;

    public Button btnUnLockedProfe;

    public Button btnClassic;

    public Button btnUnLockedClassic;

    public Button btnOpenShop;

    public Button btnGetNos;

    public Button btnOk;

    public Button btnCancel;

    public Button btnClose;

    public Button btnGetFree;

    public Text txtstarAmateur;

    public Text txtUnLockedAmateur;

    public Text txtstarUrban;

    public Text txtUnLockedUrban;

    public Text txtstarClub;

    public Text txtUnLockedClub;

    public Text txtstarProfessional;

    public Text txtUnLockedProfe;

    public Text txtstarClassic;

    public Text txtUnLockedClassic;

    public Text txtLimitCar;

    public Text txtBestTime;

    public Text txtMapDes;

    public Text txtPlayerTickets;

    public Text txtPlayerCoins;

    public Text txtPlayerNos;

    public Text txtPlayerStars;

    public Image imgShowAdGetNos;

    public Image imgSelectGameLevel;

    public Image imgSelectGameMap;

    public Image imgCurrentMap;

    public Image imgBtnPlayFrom;

    public Image imgMask;

    public GameObject carContatiner;

    public GameObject Load;

    /// <summary>
    /// Card objects now inside mapContainer, in the same order as the shown group's map list, so a
    /// card's index is also its map's position in that list; the whole list is destroyed and
    /// rebuilt each time a group is shown.
    /// </summary>
    public List<GameObject> mapList = new List<GameObject>();

    public RectTransform mapContainer;

    public GameObject selectMap;

    /// <summary>
    /// sceneName and sceneSprite are indexed by a map's sceneId, cardes by its limitCar value, and
    /// modedes and modename by its gameMode value.
    /// </summary>
    public string[] sceneName;

    public Sprite[] sceneSprite;

    public string[] cardes;

    public string[] modedes;

    public string[] modename;

    private RectTransform imgSelectGameLevelRct;

    /// <summary>
    /// Resting local position read in Start; the level panel slides away from it and back to it by
    /// one screen width.
    /// </summary>
    private Vector3 imgSelectGameLevelPos;

    private RectTransform imgSelectGameMapRct;

    private Vector3 imgSelectGameMapPos;

    public RectTransform TopRct;

    private Vector3 TopRctShowPos;

    /// <summary>
    /// Set in Start to 100 units above the top bar's shown position; BottomHidePos is likewise 100
    /// units below the bottom bar's.
    /// </summary>
    private Vector3 TopRctHidePos;

    public RectTransform BottomRct;

    private Vector3 BottomShowPos;

    private Vector3 BottomHidePos;

    private RectTransform BtnPlayRct;

    /// <summary>
    /// The play button slides from this point to imgBtnPlayToPos, its own starting position, each
    /// time a map is selected.
    /// </summary>
    private Vector3 imgBtnPlayFromPos;

    private Vector3 imgBtnPlayToPos;

    private float width;

    /// <summary>
    /// World x of the panel root, read in Start; SetMapContainerPos scrolls the grid so the
    /// selected card lands on it.
    /// </summary>
    private float centrePosX;

    override public void Awake()
    {
        base.Awake();
        // For RegisterNum the trailing int is passed to the handler: 0 to 4 are Amateur, Urban,
        // Club, Professional and Classic, the same order as the switch cases below. Cancel and
        // close on the ad prompt both start the game without an ad.
        RegisterBtn(btnPlay, new RegisterNull(OnBtnPlayClick));
        RegisterBtn(btnBack, new RegisterNull(OnBtnBackClick));
        RegisterBtn(btnOpenShop, new RegisterNull(OnOpenShopPanel));
        RegisterBtn(btnGetNos, new RegisterNull(() =>
        {
            PanelBase<ShopView>.Instance.ShowShopNosPanel();
        }));
        RegisterBtn(btnAmateur, new RegisterNum(SelectedLevel), 0);
        RegisterBtn(btnUrban, new RegisterNum(SelectedLevel), 1);
        RegisterBtn(btnClub, new RegisterNum(SelectedLevel), 2);
        RegisterBtn(btnProfessional, new RegisterNum(SelectedLevel), 3);
        RegisterBtn(btnClassic, new RegisterNum(SelectedLevel), 4);
        RegisterBtn(btnUnLockedAmateur, new RegisterNum(OnBtnUnMapLockedClick), 0);
        RegisterBtn(btnUnLockedUrban, new RegisterNum(OnBtnUnMapLockedClick), 1);
        RegisterBtn(btnUnLockedClub, new RegisterNum(OnBtnUnMapLockedClick), 2);
        RegisterBtn(btnUnLockedProfe, new RegisterNum(OnBtnUnMapLockedClick), 3);
        RegisterBtn(btnUnLockedClassic, new RegisterNum(OnBtnUnMapLockedClick), 4);
        RegisterBtn(btnCancel, new RegisterNull(LoadGame));
        RegisterBtn(btnClose, new RegisterNull(LoadGame));
        RegisterBtn(btnOk, new RegisterNull(OnBtnGetFreeNosClick));
        RegisterBtn(btnGetFree, new RegisterNull(OnBtnGetFreeCoinsClick));
    }

    private IEnumerator Start()
    {
        // Yielding a plain value waits one frame, so the positions below are read after the first
        // layout. Any show method that runs before this finishes would animate to zero vectors.
        yield return 1f;

        imgSelectGameLevelRct = imgSelectGameLevel.GetComponent<RectTransform>();
        imgSelectGameLevelPos = imgSelectGameLevelRct.localPosition;

        BtnPlayRct = btnPlay.GetComponent<RectTransform>();

        imgBtnPlayFromPos = imgBtnPlayFrom.GetComponent<RectTransform>().localPosition;
        imgBtnPlayToPos = BtnPlayRct.localPosition;

        imgSelectGameMapRct = imgSelectGameMap.GetComponent<RectTransform>();
        imgSelectGameMapPos = imgSelectGameMapRct.localPosition;

        centrePosX = UIGameObject.transform.position.x;

        TopRctShowPos = TopRct.localPosition;
        TopRctHidePos = new Vector3(TopRctShowPos.x, TopRctShowPos.y + 100, TopRctShowPos.z);

        BottomShowPos = BottomRct.localPosition;
        BottomHidePos = new Vector3(BottomShowPos.x, BottomShowPos.y - 100, BottomShowPos.z);
    }

    private void OnBtnGetFreeCoinsClick()
    {
        // Both free-reward buttons make the same GameManager call; only the value put in
        // GameMgr.gt beforehand differs.
        GameMgr.gt = AdGetType.Coins;
        GameManager.GetFreeCoint();
    }

    private void OnBtnGetFreeNosClick()
    {
        GameMgr.gt = AdGetType.NosAndLoad;
        GameManager.GetFreeCoint();
    }

    /// <summary>
    /// Unlocks group i for its price in GameData.unLockedDiamond[i]. When GetTickets returns false,
    /// nothing is unlocked and the shop opens. On success it opens that group's map grid at once,
    /// refreshes all five unlock buttons from the stored flags and updates the currency bar.
    /// </summary>
    private void OnBtnUnMapLockedClick(int i)
    {
        int count = GameData.unLockedDiamond[i];
        if (!PlayerManager.Instance.GetTickets(count))
        {
            MessageWindow.Instance.ShowMessage("NOT Enough Diamond");
            PanelBase<ShopView>.Instance.ShowShopNormalPanel(0);
            return;
        }
        switch (i)
        {
            case 0:
                PlayerManager.Instance.AmateurLocked = false;
                break;
            case 1:
                PlayerManager.Instance.UrbanLocked = false;
                break;
            case 2:
                PlayerManager.Instance.ClubLocked = false;
                break;
            case 3:
                PlayerManager.Instance.ProfessionalLocked = false;
                break;
            case 4:
                PlayerManager.Instance.ClassicLocked = false;
                break;
        }
        ShowSelectGameMaps(i);
        btnUnLockedAmateur.gameObject.SetActive(PlayerManager.Instance.AmateurLocked);
        btnUnLockedUrban.gameObject.SetActive(PlayerManager.Instance.UrbanLocked);
        btnUnLockedClub.gameObject.SetActive(PlayerManager.Instance.ClubLocked);
        btnUnLockedProfe.gameObject.SetActive(PlayerManager.Instance.ProfessionalLocked);
        btnUnLockedClassic.gameObject.SetActive(PlayerManager.Instance.ClassicLocked);
        MessageWindow.Instance.ShowMessage("Unlocked successfully");
        UpdateTopText();
    }

    private void OnOpenShopPanel()
    {
        PanelBase<ShopView>.Instance.ShowShopNormalPanel(0);
    }

    private void OnBtnPlayClick()
    {
        // Play only opens the ad prompt; btnOk, btnCancel and btnClose on it decide whether a
        // reward ad plays or the game loads directly.
        imgShowAdGetNos.gameObject.SetActive(true);
    }

    public void LoadGameByVideo()
    {
        imgMask.gameObject.SetActive(true);
        Load.SetActive(true);
    }

    public void LoadGame()
    {
        // The mask goes up at once to block further taps, but Load is switched on only inside the
        // callback GameManager.LoadGame runs.
        imgMask.gameObject.SetActive(true);
        SoundManager.Instance.PlayAudio("TapOK");
        GameManager.LoadGame(() =>
        {
            Load.SetActive(true);
        });
    }

    private void OnBtnBackClick()
    {
        SoundManager.Instance.PlayAudio("TapLightly");
        // Back works in two steps: from the map grid it returns to the group panel, and from the
        // group panel it leaves for the car screen.
        if (imgSelectGameMap.gameObject.activeSelf)
        {
            ShowSelectGameLevel();
        }
        else
        {
            HidePanel();
            PanelBase<CarsView>.Instance.ShowPanel();
        }
    }

    private void SelectedLevel(int i)
    {
        ShowSelectGameMaps(i);
        SoundManager.Instance.PlayAudio("TapList");
    }

    public void ShowPanel()
    {
        UIGameObject.SetActive(true);
        // The car display is hidden while this screen is up, and HidePanel shows it again.
        carContatiner.SetActive(false);
        UpdateTopText();
    }

    public void HidePanel()
    {
        UIGameObject.SetActive(false);
        carContatiner.SetActive(true);
    }

    public void UpdateTopText()
    {
        txtPlayerCoins.text = PlayerManager.Instance.Coins.ToString();
        txtPlayerTickets.text = PlayerManager.Instance.Tickets.ToString();
        txtPlayerStars.text = PlayerManager.Instance.Star.ToString();
        txtPlayerNos.text = PlayerManager.Instance.Nos.ToString();
    }

    public void ShowSelectGameLevel()
    {
        ShowPanel();
        // Moves the selection highlight off the card it sits on, so it isn't destroyed with the
        // cards when the grid is rebuilt.
        imgCurrentMap.transform.SetParent(imgSelectGameMap.transform);
        imgSelectGameMap.gameObject.SetActive(false);
        btnUnLockedAmateur.gameObject.SetActive(PlayerManager.Instance.AmateurLocked);
        btnUnLockedUrban.gameObject.SetActive(PlayerManager.Instance.UrbanLocked);
        btnUnLockedClub.gameObject.SetActive(PlayerManager.Instance.ClubLocked);
        btnUnLockedProfe.gameObject.SetActive(PlayerManager.Instance.ProfessionalLocked);
        btnUnLockedClassic.gameObject.SetActive(PlayerManager.Instance.ClassicLocked);
        txtUnLockedAmateur.text = GameData.unLockedStars[0].ToString();
        txtUnLockedUrban.text = GameData.unLockedStars[1].ToString();
        txtUnLockedClub.text = GameData.unLockedStars[2].ToString();
        txtUnLockedProfe.text = GameData.unLockedStars[3].ToString();
        txtUnLockedClassic.text = GameData.unLockedStars[4].ToString();
        // Maximum stars per group are three per map: a group of 4 maps with 7 stars earned reads
        // "7/12".
        txtstarAmateur.text = string.Concat(MapManager.Instance.AmateurStar, "/", MapManager.Instance.Amateur.Count * 3);
        txtstarUrban.text = string.Concat(MapManager.Instance.UrbanStar, "/", MapManager.Instance.Urban.Count * 3);
        txtstarClub.text = string.Concat(MapManager.Instance.ClubStar, "/", MapManager.Instance.Club.Count * 3);
        txtstarProfessional.text = string.Concat(MapManager.Instance.ProfessionalStar, "/", MapManager.Instance.Professional.Count * 3);
        txtstarClassic.text = string.Concat(MapManager.Instance.ClassicStar, "/", MapManager.Instance.Classic.Count * 3);

        // The group panel slides back from one screen width to the right to its resting spot over
        // 0.3 s, while the top bar drops in from its hidden position.
        Vector3 to = new Vector3(imgSelectGameLevelPos.x + Screen.width, imgSelectGameLevelPos.y, imgSelectGameLevelPos.z);
        UIAnimation.Instance.TransformPosition(imgSelectGameLevelRct, to, imgSelectGameLevelPos, 0.3f, 0f, false);
        UIAnimation.Instance.TransformPosition(TopRct, TopRctHidePos, TopRctShowPos, 0.3f, 0, false);
    }

    private void ShowSelectGameMaps(int level)
    {
        int currentListIndex = 0;
        List<MapArgs> args = new List<MapArgs>();
        List<Map> maps = new List<Map>();
        // A level outside 0 to 4 matches no case and leaves maps empty, giving an empty grid.
        switch (level)
        {
            case 0:
                maps = MapManager.Instance.Amateur;
                break;
            case 1:
                maps = MapManager.Instance.Urban;
                break;
            case 2:
                maps = MapManager.Instance.Club;
                break;
            case 3:
                maps = MapManager.Instance.Professional;
                break;
            case 4:
                maps = MapManager.Instance.Classic;
                break;
        }

        for (int i = 0; i < maps.Count; i++)
        {
            MapArgs arg = new MapArgs();
            arg.id = maps[i].Id;
            arg.sceneId = maps[i].sceneId;
            arg.gameMode = (int)maps[i].gameMode;
            arg.limitCar = (int)maps[i].limitCar;
            arg.locked = maps[i].Locked;
            arg.star = maps[i].StarNum;
            arg.bestMin = maps[i].BestMinute;
            arg.bestSecond = maps[i].BestSecond;
            arg.bestMillisecond = maps[i].BestMillisecond;
            arg.lockedStarNum = maps[i].StarLocked;
            args.Add(arg);
        }
        ShowSelectGameMapList(args);
        // When the current map isn't in this group, MapManager is asked to pick one for this
        // level. IndexOf must then find currentMap, because the index is used to read mapList in
        // ShowSelectMap.
        if (!maps.Contains(MapManager.Instance.currentMap))
        {
            MapManager.Instance.OtherListMap(level);
        }
        //show map select
        currentListIndex = maps.IndexOf(MapManager.Instance.currentMap);
        // isOneList false makes ShowSelectMap re-centre the freshly built grid on the selected
        // card.
        ShowSelectMap(MapManager.Instance.currentMap.Id, currentListIndex, false);
    }

    private void ShowSelectGameMapList(List<MapArgs> args)
    {
        // The bottom bar is snapped to its hidden spot first, so the delayed slide below always
        // starts from off screen.
        BottomRct.localPosition = BottomHidePos;
        for (int j = 0; j < mapList.Count; j++)
        {
            Destroy(mapList[j]);
        }
        mapList = new List<GameObject>();
        Vector3 from = new Vector3(imgSelectGameMapPos.x - Screen.width, imgSelectGameMapPos.y, imgSelectGameMapPos.z);
        Vector3 to = new Vector3(imgSelectGameLevelPos.x + Screen.width, imgSelectGameLevelPos.y, imgSelectGameLevelPos.z);
        // The group panel slides one screen width right while the map panel comes in from one
        // screen width left after 0.1 s. The top bar slides out and back in after 0.4 s, together
        // with the bottom bar.
        UIAnimation.Instance.TransformPosition(imgSelectGameLevelRct, imgSelectGameLevelRct.localPosition, to, 0.3f, 0f, true);
        UIAnimation.Instance.TransformPosition(imgSelectGameMapRct, from, imgSelectGameMapPos, 0.3f, 0.1f, false);
        UIAnimation.Instance.TransformPosition(TopRct, TopRctShowPos, TopRctHidePos, 0.3f, 0f, false);
        UIAnimation.Instance.TransformPosition(TopRct, TopRctHidePos, TopRctShowPos, 0.3f, 0.4f, false);
        UIAnimation.Instance.TransformPosition(BottomRct, BottomHidePos, BottomShowPos, 0.3f, 0.4f, false);
        imgSelectGameLevel.gameObject.SetActive(false);
        imgSelectGameMap.gameObject.SetActive(true);
        
        float widthV = 296;
        // Cards sit two per column, so the grid is ceil(count / 2) columns of 296 units: 5 maps
        // give (int)2.5 + 1 = 3 columns, or 888 wide, 4 maps give 2 columns, or 592, and 0 maps
        // give 0.
        if (args.Count % 2 == 0)
        {
            width = args.Count * 0.5f;
        }
        else
        {
            width = (int)(args.Count * 0.5f) + 1;
        }
        width *= widthV;

        mapContainer.sizeDelta = new Vector2(width, mapContainer.sizeDelta.y);

        for (int i = 0; i < args.Count; i++)
        {
            GameObject g = Instantiate(selectMap);
            g.transform.parent = mapContainer.transform;
            // Scale is reset after parenting so every card keeps its normal size inside the
            // container.
            g.transform.localScale = Vector3.one;
            // Cards fill the columns in pairs: the second of each pair sits below the first, spaced
            // by its own height plus a 10-unit gap.
            g.transform.localPosition = new Vector3((i / 2) * widthV, -((i % 2) * (g.GetComponent<RectTransform>().sizeDelta.y + 10)), 0);
            MapSelect m = g.GetComponent<MapSelect>();
            // The list position i passed here is what the card reports back to MapClick, which
            // uses it to index mapList.
            m.Init(args[i].id, i, sceneName[args[i].sceneId], sceneSprite[args[i].sceneId], modename[args[i].gameMode], args[i].star, args[i].lockedStarNum, args[i].locked);
            m.Click += MapClick;
            mapList.Add(g);
        }
        imgSelectGameLevel.gameObject.SetActive(false);
        imgSelectGameMap.gameObject.SetActive(true);
    }

    private void ShowSelectMap(int id, int index, bool isOneList)
    {
        // The car-requirement text's ColorAni is started with the current car's Locked flag.
        txtLimitCar.gameObject.GetComponent<ColorAni>().StartShow(CarManager.Instance.currentCar.Locked);
        // MapManager.mapList is indexed by map id, while index refers to this screen's mapList of
        // cards.
        MapManager.Instance.currentMap = MapManager.Instance.mapList[id];
        MapManager.Instance.UpdateCurrentMapIndex();

        // The highlight becomes a child of the chosen card, centred on it, so it follows the grid
        // when it scrolls.
        imgCurrentMap.transform.SetParent(mapList[index].transform);
        imgCurrentMap.transform.localPosition = Vector3.zero;
        ShowSelectMap();
        // Only a freshly built grid is scrolled; clicking a card leaves the scroll position where
        // the player put it.
        if (!isOneList)
        {
            StartCoroutine(SetMapContainerPos());
        }
    }

    private IEnumerator SetMapContainerPos()
    {
        // Waits one frame so the new cards have valid world positions before measuring.
        yield return 1f;
        // Moves the container by the gap between the panel centre and the selected card: centre
        // 400 with the card at 700 shifts the grid by -300.
        float distance = centrePosX - imgCurrentMap.transform.parent.transform.position.x;
        mapContainer.transform.position += new Vector3(distance, 0, 0);
    }

    private void ShowSelectMap()
    {
        // Each part is padded to at least two digits: 1 min 5 s 42 ms shows "01:05:42".
        txtBestTime.text = MapManager.Instance.currentMap.BestMinute.ToString("00") + ":"
                            + MapManager.Instance.currentMap.BestSecond.ToString("00") + ":"
                            + MapManager.Instance.currentMap.BestMillisecond.ToString("00");
        txtLimitCar.text = cardes[(int)MapManager.Instance.currentMap.limitCar];
        txtMapDes.text = modedes[(int)MapManager.Instance.currentMap.gameMode];

        // Play is enabled only for an unlocked map whose car requirement is AnyCar or equals the
        // current car's level.
        btnPlay.interactable = (MapManager.Instance.currentMap.limitCar == CarLevel.AnyCar || MapManager.Instance.currentMap.limitCar == CarManager.Instance.currentCar.carLevel) && !MapManager.Instance.currentMap.Locked;
        UIAnimation.Instance.TransformPosition(BtnPlayRct, imgBtnPlayFromPos, imgBtnPlayToPos, 0.2f, 0f);
    }

    public void MapClick(int id, int index)
    {
        // Card clicks pass isOneList true, so choosing a card changes the details and highlight
        // but doesn't scroll the grid.
        ShowSelectMap(id, index, true);
        SoundManager.Instance.PlayAudio("TapList");
    }
}

/*
 * Sets up the game once per run. The first GameContext to wake becomes the static singleton,
 * survives scene loads, keeps the screen awake and builds the manager objects; any later copy
 * destroys itself. With isTest set, it then unlocks every car, every map and every tier flag.
 * GetDia handles a completed purchase: it matches the product id string, grants tickets, nos, ad
 * removal or cars through the manager singletons, and shows a message. It always ends by
 * refreshing the car view's tickets and the shop info.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Stores;

public class GameContext : MonoBehaviour
{
    public static GameContext gameContext;//单例游戏上下文
    public bool isTest;

    static Dictionary<string, int> wn;
    /// <summary>
    /// Passed to CarManager's constructor in Awake.
    /// </summary>
    public PlayShare[] prefabs;
    public GameObject[] AICars;
	// Use this for initialization

	void Awake ()
    {
        // A second GameContext is destroyed before it can build a second set of managers and
        // overwrite their static Instance fields.
        if (gameContext)
        {
            Destroy(gameObject);
            return;
        }

        // Keeps this object, and the SoundManager on it, alive across scene loads.
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        gameContext = this;

        GameManager.SetPackage("com.drift.car.traffic.racer.dctr");

        // Most of these managers are created only for their side effects. PlayerManager,
        // MapManager and GameMgr store themselves in their static Instance field, so the locals
        // are not kept. PlayerManager is built before MapManager, which works because
        // PlayerManager reads MapManager.Instance only when Star is read.
        GameInterfaceImp gameInterfaceImp = new GameInterfaceImp();
        gameInterfaceImp.SetInterface(gameInterfaceImp);
        CarManager carManager = new CarManager(prefabs);
        PlayerManager playerManager = new PlayerManager();
        SetManager setManager = new SetManager();
        MapManager mapManager = new MapManager();
        GameMgr gameMgr = new GameMgr();
        ResManager resManager = new ResManager();

        // These unlocks run after MapManager has already picked each tier's current index from its
        // default unlocks. Those indices therefore still point at the last map that was unlocked
        // before this loop.
        if (isTest)
        {
            for (int i = 0; i < carManager.cars.Count; i++)
            {
                carManager.cars[i].Locked = false;
            }

            for (int i = 0; i < mapManager.mapList.Count; i++)
            {
                mapManager.mapList[i].Locked = false;
            }
            playerManager.AmateurLocked = false;
            playerManager.UrbanLocked = false;
            playerManager.ClubLocked = false;
            playerManager.ProfessionalLocked = false;
            playerManager.ClassicLocked = false;
        }
        // SoundManager must be a component on this same GameObject; otherwise GetComponent returns
        // null and this call throws.
        gameObject.GetComponent<SoundManager>().Init();
	}

    /// <summary>
    /// The number inside each diamond product id is not used. The granted amount comes from
    /// GameData.diamonds at the branch's position, so "210.diamonds" adds GameData.diamonds[1]
    /// tickets. An id that matches no branch grants nothing but still reaches the refresh calls at
    /// the end.
    /// </summary>
    public void GetDia(string str)
    {
        if (str == "100.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[0] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[0]);
        }
        else if (str == "210.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[1] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[1]);
        }
        else if (str == "340.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[2] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[2]);
        }
        else if (str == "600.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[3] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[3]);
        }
        else if (str == "950.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[4] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[4]);
        }
        else if (str == "2000.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[5] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[5]);
        }
        else if (str == "3500.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[6] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[6]);
        }
        else if (str == "7500.diamonds")
        {
            MessageWindow.Instance.ShowMessage("Get " + GameData.diamonds[7] + " Diamonds");
            PlayerManager.Instance.AddTickets(GameData.diamonds[7]);
        }
        else if (str == "removeads")
        {
            PlayerManager.Instance.RemoveAds = true;
            MessageWindow.Instance.ShowMessage("RemoveAds Successfully");
            // Hides the remove-ads button in the car view once ads are removed.
            PanelBase<CarsView>.Instance.btnRemoveAds.gameObject.SetActive(false);
        }
        else if (str == "gift1")
        {
            // Unlocks fixed car indices and makes the highest of them the selected car. The cars
            // list needs at least 7 entries here, and 13 for gift2.
            CarManager.Instance.cars[4].Locked = false;
            CarManager.Instance.cars[6].Locked = false;
            CarManager.Instance.currentCar = CarManager.Instance.cars[6];
            PlayerManager.Instance.Gift0 = true;
            MessageWindow.Instance.ShowMessage("Get Gift");
        }
        else if (str == "gift2")
        {
            CarManager.Instance.cars[8].Locked = false;
            CarManager.Instance.cars[10].Locked = false;
            CarManager.Instance.cars[12].Locked = false;
            CarManager.Instance.currentCar = CarManager.Instance.cars[12];
            PlayerManager.Instance.Gift1 = true;
            MessageWindow.Instance.ShowMessage("Get Gift");
        }
        else if (str == "gift3")
        {
            for (int i = 0; i < CarManager.Instance.cars.Count; i++)
            {
                CarManager.Instance.cars[i].Locked = false;
            }
            // Selects the last car in the list and sets all three gift flags.
            CarManager.Instance.currentCar = CarManager.Instance.cars[CarManager.Instance.cars.Count - 1];
            PlayerManager.Instance.Gift0 = true;
            PlayerManager.Instance.Gift1 = true;
            PlayerManager.Instance.Gift2 = true;
            MessageWindow.Instance.ShowMessage("Get All Car And Gift");
        }
        else if (str == "30.nos")
        {
            PlayerManager.Instance.AddNos(30);
            // The nos branches skip the message when no MessageWindow exists, unlike the other
            // branches.
            if (MessageWindow.Instance != null)
                MessageWindow.Instance.ShowMessage("Get 30 Nos");
        }
        else if (str == "75.nos")
        {
            PlayerManager.Instance.AddNos(75);
            if (MessageWindow.Instance != null)
                MessageWindow.Instance.ShowMessage("Get 75 Nos");
        }
        else if (str == "150.nos")
        {
            PlayerManager.Instance.AddNos(150);
            if (MessageWindow.Instance != null)
                MessageWindow.Instance.ShowMessage("Get 150 Nos");
        }
        // These refreshes run for every id, so both views must exist whenever a purchase
        // completes.
        PanelBase<CarsView>.Instance.UpdateTickets();
        PanelBase<ShopView>.Instance.UpdateShopInfo();
    }
}

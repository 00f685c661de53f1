/*
 * Garage panel. It shows the current car's name and tier, the saved coins, Nos and tickets, and
 * leads to the stats popup, the track picker or the settings. Awake wires the buttons. ShowPanel
 * reads CarManager and PlayerManager each time it is shown, so the texts reflect the saved values
 * at that moment. UpdateCoins and UpdateTickets refresh their texts on their own.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Garage: the current car, the player's coins, diamonds and Nos, and the way to the track picker.
/// </summary>
public class CarsView : PanelBase<CarsView>
{
    public Button btnStart;
    public Button btnSet;
    public Button btnUp;
    public Button btnCloseUp;
    public Button btnRemoveAds;

    public Text txtCarName;
    public Text txtCarLevel;
    public Text txtCoins;
    public Text txtTickets;
    public Text txtNos;

    public Image imgUp;
    public Text txtMaxSpeed;
    public Text txtAcc;
    public Text txtBrake;
    public Text txtFuel;

    public override void Awake()
    {
        base.Awake();
        // Start opens MapView's tier selection.
        RegisterBtn(btnStart, () =>
        {
            PanelBase<MapView>.Instance.ShowSelectGameLevel();
        });
        RegisterBtn(btnSet, () =>
        {
            PanelBase<SetView>.Instance.ShowSetting();
        });
        RegisterBtn(btnUp, OnBtnShowUpClick);
        RegisterBtn(btnCloseUp, () =>
        {
            imgUp.gameObject.SetActive(false);
        });
        RegisterBtn(btnRemoveAds, () =>
        {
            StoreClass.storeClass.DoIapPurchase("removeads");
        });
    }

    public void ShowPanel()
    {
        UIGameObject.SetActive(true);
        Car car = CarManager.Instance.currentCar;
        txtCarName.text = "Car " + car.id;
        txtCarLevel.text = car.carLevel.ToString();
        // The remove-ads button is hidden once that purchase is saved.
        btnRemoveAds.gameObject.SetActive(!PlayerManager.Instance.RemoveAds);
        UpdateCoins();
        UpdateTickets();
        // Showing the garage also shows the PopularizeView panel.
        PanelBase<PopularizeView>.Instance.ShowPanel();
    }

    public void UpdateCoins()
    {
        txtCoins.text = PlayerManager.Instance.Coins.ToString();
        txtNos.text = PlayerManager.Instance.Nos.ToString();
    }

    public void UpdateTickets()
    {
        txtTickets.text = PlayerManager.Instance.Tickets.ToString();
    }

    /// <summary>
    /// The popup is refilled from the current car each time it opens, using default formatting; car
    /// 0 shows 150, 2000, 2000 and 30.
    /// </summary>
    public void OnBtnShowUpClick()
    {
        Car car = CarManager.Instance.currentCar;
        imgUp.gameObject.SetActive(true);
        txtMaxSpeed.text = car.CurrentMaxSpeed.ToString();
        txtAcc.text = car.CurrentAcc.ToString();
        txtBrake.text = car.CurrentBrake.ToString();
        txtFuel.text = car.CurrentFuel.ToString();
    }
}

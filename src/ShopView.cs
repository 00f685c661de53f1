/*
 * Shop panel that turns button presses into in-app purchase requests and shows the player's ticket
 * and Nos counts. Awake wires each product button to its index in productIds. It also wires Close
 * to hide the panel and refresh MapView's top text. Both Show methods activate the panel, choose
 * which of the two page images is visible, and then refresh the counts from
 * PlayerManager.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop: diamond packs and gifts on one page, Nos packs on the other; each button buys one product.
/// </summary>
public class ShopView : PanelBase<ShopView>
{
    /// <summary>
    /// Order matters because the button at index i in btnProducts buys productIds[i]. For example,
    /// button 0 buys "100.diamonds" and button 11 buys "30.nos".
    /// </summary>
    public static readonly string[] productIds =
    {
        "100.diamonds", "210.diamonds", "340.diamonds", "600.diamonds", "950.diamonds", "2000.diamonds",
        "3500.diamonds", "7500.diamonds", "gift1", "gift2", "gift3", "30.nos", "75.nos", "150.nos"
    };

    public Button[] btnProducts;
    public Button btnClose;
    public Image imgNomal;
    public Image imgNos;
    public Text txtTickets;
    public Text txtNos;

    public override void Awake()
    {
        base.Awake();
        for (int i = 0; i < btnProducts.Length; i++)
        {
            RegisterBtn(btnProducts[i], OnBtnProductClick, i);
        }
        RegisterBtn(btnClose, () =>
        {
            Hide();
            PanelBase<MapView>.Instance.UpdateTopText();
        });
    }

    private void OnBtnProductClick(int i)
    {
        StoreClass.storeClass.DoIapPurchase(productIds[i]);
    }

    public void ShowShopNormalPanel(int page)
    {
        UIGameObject.SetActive(true);
        imgNomal.gameObject.SetActive(true);
        imgNos.gameObject.SetActive(false);
        UpdateShopInfo();
    }

    public void ShowShopNosPanel()
    {
        UIGameObject.SetActive(true);
        imgNomal.gameObject.SetActive(false);
        imgNos.gameObject.SetActive(true);
        UpdateShopInfo();
    }

    public void UpdateShopInfo()
    {
        txtTickets.text = PlayerManager.Instance.Tickets.ToString();
        txtNos.text = PlayerManager.Instance.Nos.ToString();
    }
}

using UnityEngine;

/// <summary>
/// Shared sign object on the title canvas; set up hidden like MessageWindow.
/// </summary>
public class Sign : MonoBehaviour
{
    public static Sign Instance;

    public void Init()
    {
        Instance = this;
        gameObject.SetActive(false);
    }
}

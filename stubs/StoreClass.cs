// Stand-in for the publisher SDK's in-app billing: purchases go unpaid unless a test sets pays.
using UnityEngine;

public class StoreClass : MonoBehaviour
{
    public static StoreClass storeClass;
    public static bool pays;

    void Awake()
    {
        storeClass = this;
    }

    public void DoIapPurchase(string id)
    {
        Debug.Log("[store] purchase of " + id + " requested");
        if (!pays)
        {
            Debug.Log("[store] purchase of " + id + " not paid");
            return;
        }
        gameObject.SendMessage("GetDia", id);
    }
}

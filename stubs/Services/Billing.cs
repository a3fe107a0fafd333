// Stand-in for the in-app billing plug-in on the "ads_obj" object, and for the device's share sheet.
// No store is reached: every purchase answers unpaid. Only a test sets paid, and then a purchase sends
// purchase_succeeded's matching callback to this object.
using UnityEngine;

public class billing_implementation : MonoBehaviour
{
    public bool paid;
    GameObject callback_obj;

    public void get_callback_gameobject(GameObject obj) { callback_obj = obj; }
    // No store prices here: the coin panel keeps its own values.
    public void get_values_of_coins() { }
    public void buy_remove_ads() { purchase("ads_purchased_CB"); }
    public void buy_cash_pack_1() { purchase("coins1PurchaseSuccessCb"); }
    public void buy_cash_pack_2() { purchase("coins2PurchaseSuccessCb"); }
    public void buy_cash_pack_3() { purchase("coins3PurchaseSuccessCb"); }
    public void buy_cash_pack_4() { purchase("coins4PurchaseSuccessCb"); }

    void purchase(string callback)
    {
        if (!paid)
        {
            Debug.Log("Purchase did not complete: " + callback + " not sent");
            return;
        }
        gameObject.SendMessage(callback);
    }
}

public class Share : MonoBehaviour
{
    public void share_game() { Debug.Log("Share: " + links.rate_us_link); }
}

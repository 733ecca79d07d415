/*
 * Unity component that calls the payment helper's init when the scene starts, then offers four
 * public methods, each logging and requesting the purchase of one fixed product id from the
 * Android purchase client.
 */
using UnityEngine;
using UnityEngine.UI;
public class InAppProductManager : MonoBehaviour {

    // Use this for initialization
    void Start () {
        InitializeStore();
    }

    public void InitializeStore()
    {
        GPaymnetManagerExample.init();

    }
    public void trainspack()
    {
        Debug.Log("working");
        // The other three methods differ from this one only in the product id string passed to
        // Purchase.
        AndroidInAppPurchaseManager.Client.Purchase("trainspack");
    }    public void levelspack()
    {
        Debug.Log("working");
        AndroidInAppPurchaseManager.Client.Purchase("levelspack");
    }
    public void adspack()
    {
        Debug.Log("working");
        AndroidInAppPurchaseManager.Client.Purchase("adspack");
    }
    public void coinspack()
    {
        Debug.Log("working");
        AndroidInAppPurchaseManager.Client.Purchase("coinspack");
    }
}

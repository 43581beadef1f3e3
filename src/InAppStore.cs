/*
 * Connects a Unity scene to a billing service through StoreHandler and turns finished consumable
 * purchases into saved coin grants. Awake registers this component as the listener, and once setup
 * finishes it asks the store about the products array. A purchase started by purchaseProduct
 * returns through OnPurchaseFinished and is consumed. Only after OnConsumeFinished does GrantCoins
 * add coins to the loaded save values, write them back, log a GameAnalytics resource event and
 * show either an animated counter or a dialog. Shared state lives in SaveSystem and in scene
 * objects found by tag at grant time.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using GameAnalyticsSDK;

/// <summary>
/// Every billing call goes through the StoreHandler on this same GameObject, which this attribute
/// makes Unity add.
/// </summary>
[RequireComponent(typeof(StoreHandler))]
public class InAppStore : MonoBehaviour, IBillingListener
{
    /// <summary>
    /// Catalogue set in the Inspector; purchaseProduct indexes into it, and the whole array is sent
    /// to the store after setup.
    /// </summary>
    public Product[] products;

    private void Awake()
    {
        // Registering in Awake, before Start, lets the billing callbacks reach this listener; the
        // setup-finished callback then drives the first query.
        GetComponent<StoreHandler>().SetUpBillingService(this);
    }

    // Use this for initialization
    private void Start()
    {
    }

    public void OnBillingServiceSetupFinished()
    {
        // Queries the store for the configured products once the service reports setup; results
        // arrive in OnPurchasesAndDetailsUpdated.
        GetComponent<StoreHandler>().UpdatePurchasesAndDetails(products);
    }

    //曾经购买过的商品
    public void OnPurchasesUpdated(List<Purchase> purchases)
    {

    }

    //更新内购数据,游戏启动后就会自动调用
    public void OnPurchasesAndDetailsUpdated(List<Purchase> purchases, List<ProductDetail> productDetails)
    {

    }

    /// <summary>
    /// 用户取消内购
    /// </summary>
    /// <param name="errorMessage"></param>
    public void OnUserCancelPurchase(string errorMessage)
    {

    }

    /// <summary>
    /// 内购成功，游戏方可以进行发放道具等操作
    /// </summary>
    /// <param name="purchase"></param>
    public void OnPurchaseFinished(Purchase purchase)
    {
        // Coins are not granted here; granting waits until the consume step succeeds.
        GiveProductToUser(purchase);
    }

    /// <summary>
    /// 发放道具或者进行更新UI
    /// </summary>
    /// <param name="purchase"></param>
    public void GiveProductToUser(Purchase purchase)
    {
        // Sends the product id and token to be consumed; the reward is granted only in
        // OnConsumeFinished.
        GetComponent<StoreHandler>().ConsumePurchase(purchase.productId, purchase.purchaseToken);

    }


    /// <summary>
    ///消耗道具成功，游戏方可以进行发放道具等操作
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="purchaseToken"></param>
    public void OnConsumeFinished(string productId, string purchaseToken)
    {
        // Maps each known product id to a tier index 0 to 5 for GrantCoins; an id matching none of
        // these grants nothing.
        if (String.Equals(productId, "niceagk1"))
            GrantCoins(0);
        if (String.Equals(productId, "proaik2"))
            GrantCoins(1);
        if (String.Equals(productId, "heshtm"))
            GrantCoins(2);
        if (String.Equals(productId, "bestcha"))
            GrantCoins(3);
        if (String.Equals(productId, "kindbapmd"))
            GrantCoins(4);
        if (String.Equals(productId, "jsnnsdollk"))
            GrantCoins(5);
    }

    /// <summary>
    /// Reloads the saved values rather than using the scene copy. Slots 0, 1 and 3 are copied
    /// unchanged into the found component, and the tier's amount is added to slot 2 before saving.
    /// Example: with slot 2 at 500 and type 1, the saved value becomes 1550.
    /// </summary>
    private void GrantCoins(int type)
    {
        // Both objects are looked up by tag on every grant; the first must exist, while the second
        // may be missing.
        kdomcj _data = GameObject.FindGameObjectWithTag("ntg").GetComponent<kdomcj>();
        Animator anim = GameObject.FindGameObjectWithTag("bilh").GetComponent<Animator>();
        int[] val = SaveSystem.LoadValues();
        _data.qazhy = val[0];
        _data.trspz = val[1];
        if (type == 0)
        {
            _data.lcnjks = val[2] + 380;
            // The amount argument is the tier number, 1 to 6, not the coin count; the coin count
            // appears only in the item id.
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "coinss", 1, "Consumable", "base-380");
        }
        else if (type == 1)
        {
            _data.lcnjks = val[2] + 1050;
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "coinss", 2, "Consumable", "base-1050");
        }
        else if (type == 2)
        {
            _data.lcnjks = val[2] + 2052;
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "coinss", 3, "Consumable", "base-2052");
        }
        else if (type == 3)
        {
            _data.lcnjks = val[2] + 4037;
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "coinss", 4, "Consumable", "base-4037");
        }
        else if (type == 4)
        {
            _data.lcnjks = val[2] + 6350;
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "coinss", 5, "Consumable", "base-6350");
        }
        else if (type == 5)
        {
            _data.lcnjks = val[2] + 18250;
            GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, "coinss", 6, "Consumable", "base-18250");
        }
        _data.wnc = val[3];
        SaveSystem.Save(_data);
        // With the animator present, the counter text shows the new total plus 280, passed through
        // Fa.faConvert. So 500 saved with tier 1 shows 1830. Then the animation and this object's
        // AudioSource play.
        if (anim != null)
        {
            if (type == 0)
            {
                anim.transform.GetChild(0).GetComponent<Text>().text = Fa.faConvert((val[2] + 380 + 280) + "");
            }
            else if (type == 1)
            {
                anim.transform.GetChild(0).GetComponent<Text>().text = Fa.faConvert((val[2] + 1050 + 280) + "");
            }
            else if (type == 2)
            {
                anim.transform.GetChild(0).GetComponent<Text>().text = Fa.faConvert((val[2] + 2052 + 280) + "");
            }
            else if (type == 3)
            {
                anim.transform.GetChild(0).GetComponent<Text>().text = Fa.faConvert((val[2] + 4037 + 280) + "");
            }
            else if (type == 4)
            {
                anim.transform.GetChild(0).GetComponent<Text>().text = Fa.faConvert((val[2] + 6350 + 280) + "");
            }
            else if (type == 5)
            {
                anim.transform.GetChild(0).GetComponent<Text>().text = Fa.faConvert((val[2] + 18250 + 280) + "");
            }
            anim.Play("majb");
            GetComponent<AudioSource>().Play();
        }
        else
        {
            // Without the animator, the tagged dialog is moved to the end of its parent's children
            // so it draws on top, and its first child is shown with a fixed message.
            GameObject dialog = GameObject.FindGameObjectWithTag("bodr");
            dialog.transform.SetAsLastSibling();
            dialog.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "ﺪﺷ ﻡﺎﺠﻧﺍ ﺎﻤﺷ ﺪﯾﺮﺧ،ﮏﯾﺮﺒﺗ";
            dialog.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 内购失败，游戏方可以根据相应错误码进行处理
    /// </summary>
    /// <param name="errorCode"></param>
    /// <param name="errorMessage"></param>
    public void OnError(int errorCode, string errorMessage)
    {
        switch (errorCode)
        {
            case 1:
                {
                    break;
                }
            case 2:
                {
                    break;
                }
            case 3:
                {
                    break;
                }
            case 4:
                {
                    break;
                }
            case 5:
                {
                    break;
                }
            case 6:
                {
                    break;
                }
            case 7:
                {
                    break;
                }
        }
    }

    //购买相应道具
    public void purchaseProduct(int productIndex)
    {
        // productIndex must lie within products, or the array access throws
        // IndexOutOfRangeException.
        Product product = products[productIndex];
        // Subscriptions are requested as "subs" and consumables as "inapp"; any other type sends
        // no request.
        if (product.type == Product.ProductType.Subscription)
        {
            GetComponent<StoreHandler>().BuyProduct(product.productId, "subs");
        }
        else if (product.type == Product.ProductType.Consumable)
        {
            GetComponent<StoreHandler>().BuyProduct(product.productId, "inapp");
        }
    }
}

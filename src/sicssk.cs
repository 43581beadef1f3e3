/*
 * Declares the callbacks a billing listener receives, a market enum and an empty MonoBehaviour,
 * with no code here connecting them.
 */
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

public interface IBillingListener
{
    void OnBillingServiceSetupFinished();

    void OnPurchasesUpdated(List<Purchase> purchases);

    void OnPurchasesAndDetailsUpdated(List<Purchase> purchases, List<ProductDetail> products);

    void OnUserCancelPurchase(string errorMessage);

    void OnPurchaseFinished(Purchase purchase);

    void OnConsumeFinished(string productId, string purchaseToken);

    void OnError(int errorCode, string errorMessage);
}
public enum MarketType
{
    /// <summary>
    /// Myket is set to 0, so GooglePlay implicitly becomes 1.
    /// </summary>
    Myket = 0,
    GooglePlay
}
/// <summary>
/// Has no members of its own.
/// </summary>
public class xvsgms : MonoBehaviour
{
}

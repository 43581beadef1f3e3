// Stand-in for the in-app billing plug-in (billing is not rebuilt). It answers unpaid: every purchase
// is reported cancelled, unless a test's own code sets `paid`; nothing else sets it.
using System.Collections.Generic;
using UnityEngine;

public class Product
{
    public enum ProductType { Consumable, Subscription }

    public string productId;
    public ProductType type;
}

public class Purchase
{
    public string productId, purchaseToken;
}

public class ProductDetail
{
    public string productId;
}

public class StoreHandler : MonoBehaviour
{
    /// <summary>Set only by a test: purchases are then reported finished.</summary>
    public bool paid;
    IBillingListener listener;

    public void SetUpBillingService(IBillingListener billingListener)
    {
        listener = billingListener;
        listener.OnBillingServiceSetupFinished();
    }

    public void UpdatePurchasesAndDetails(Product[] products)
    {
        var details = new List<ProductDetail>();
        foreach (var p in products)
            details.Add(new ProductDetail { productId = p.productId });
        listener.OnPurchasesAndDetailsUpdated(new List<Purchase>(), details);
    }

    public void BuyProduct(string productId, string type)
    {
        Debug.Log($"[billing] buy {productId} ({type}): {(paid ? "paid" : "unpaid")}");
        if (paid)
            listener.OnPurchaseFinished(new Purchase { productId = productId, purchaseToken = productId + "-token" });
        else
            listener.OnUserCancelPurchase("unpaid");
    }

    public void ConsumePurchase(string productId, string purchaseToken) => listener.OnConsumeFinished(productId, purchaseToken);
}

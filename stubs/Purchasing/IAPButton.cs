// Stand-in for Unity IAP: the codeless buy button, which completes only for a product with a receipt.
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class IAPButton : MonoBehaviour
    {
        public UnityEvent<Product> onPurchaseComplete = new UnityEvent<Product>();
        public UnityEvent<Product, PurchaseFailureReason> onPurchaseFailed = new UnityEvent<Product, PurchaseFailureReason>();

        public void PurchaseProduct()
        {
            // Takes only the first product and succeeds only if it has a receipt, unlike Unity
            // IAP's store purchase.
            Product product = CodelessIAPStoreListener.Instance.StoreController.products.all[0];
            if (product.hasReceipt)
            {
                Debug.Log("IAP: purchase complete");
                onPurchaseComplete.Invoke(product);
            }
            else
            {
                Debug.Log("IAP: purchase failed, " + PurchaseFailureReason.PaymentDeclined);
                onPurchaseFailed.Invoke(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}

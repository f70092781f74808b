// Stand-in for Unity IAP: the store controller holding the products.
namespace UnityEngine.Purchasing
{
    public class StoreController
    {
        public ProductCollection products = new ProductCollection();
    }
}

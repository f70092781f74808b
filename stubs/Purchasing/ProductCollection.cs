// Stand-in for Unity IAP: the store's products.
namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        public Product[] all = { new Product() };
    }
}

// Stand-in for Unity IAP: a store product; only a test gives it a receipt.
namespace UnityEngine.Purchasing
{
    public class Product
    {
        public string receipt;

        public bool hasReceipt
        {
            get { return !string.IsNullOrEmpty(receipt); }
        }
    }
}

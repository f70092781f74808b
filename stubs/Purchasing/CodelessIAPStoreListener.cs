// Stand-in for Unity IAP: the codeless store listener, with one unpaid product.
namespace UnityEngine.Purchasing
{
    public class CodelessIAPStoreListener
    {
        static CodelessIAPStoreListener instance;
        public StoreController StoreController = new StoreController();

        public static CodelessIAPStoreListener Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CodelessIAPStoreListener();
                }
                return instance;
            }
        }
    }
}

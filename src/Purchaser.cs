/*
 * Wraps Unity IAP. Start registers six non-consumable IDs from kProductIDNonConsumable_Arr plus
 * the subscription and starts store initialization, whose result arrives later in OnInitialized or
 * OnInitializeFailed. The controller is stored statically, so all instances share one store
 * connection. Each Buy or Donate method starts initialization if needed and requests one product
 * ID; the overloads taking an action first replace m_Event's listeners with it. ProcessPurchase
 * fires m_Event for any completed purchase, and OnInitialized turns ads on or off by the
 * subscription receipt.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so the store connection outlives this component and is shared; IsInitialized needs
    /// both fields set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Needs at least six entries, since InitializePurchasing reads indexes 0 to 5;
    /// DonateNonConsumable picks from the same array by index.
    /// </summary>
    public string[] kProductIDNonConsumable_Arr;

    #region 商品ID
    public string kProductIDConsumable = "consumable";
    public string kProductIDNonConsumable = string.Empty;
    public string kProductIDSubscription = "subscription_removeads";
    #endregion

    #region 購買結果的事件
    private static Action<bool> ci;
    /// <summary>
    /// Action overloads clear this before adding theirs; the plain overloads leave an earlier
    /// listener attached, so it also fires for their purchases.
    /// </summary>
    private UnityEngine.Events.UnityEvent m_Event = new UnityEngine.Events.UnityEvent();
    #endregion

    void Start()
    {
        InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        // Avoids registering the products twice when another instance starts or a purchase method
        // calls this again.
        if (IsInitialized())
        {
            print("已初始化");
            return;
        }
        print("初始化");

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // 加入商品
        builder.AddProduct(kProductIDNonConsumable_Arr[0],ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumable_Arr[1], ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumable_Arr[2], ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumable_Arr[3], ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumable_Arr[4], ProductType.NonConsumable);
        builder.AddProduct(kProductIDNonConsumable_Arr[5], ProductType.NonConsumable);

        // This is the ID that ChackifSubscriptionIsActive later checks for a receipt.
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription);

        // 開始初始化
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    #region 購買
    public void BuyConsumable()
    {
        print("購買消耗品");
        if (!IsInitialized())
        {
            // UnityPurchasing.Initialize reports back asynchronously, so IsInitialized is still
            // false right after this and BuyProductID below logs that it is not initialized; the
            // purchase must be requested again later.
            InitializePurchasing();
        }

        BuyProductID(kProductIDConsumable);
    }

    public void BuyConsumable(UnityEngine.Events.UnityAction _Action)
    {
        // Clearing first keeps at most one caller's action attached, dropping the action of an
        // earlier purchase still in progress.
        m_Event.RemoveAllListeners();

        if (_Action != null)
        {
            m_Event.AddListener(_Action);
        }

        if (!IsInitialized())
        {
            InitializePurchasing();
        }

        BuyProductID(kProductIDConsumable);
    }

    /// <summary>
    /// 非消耗品
    /// </summary>
    public void BuyNonConsumable()
    {
        print("購買非消耗品");
        if (!IsInitialized())
        {
            InitializePurchasing();
        }

        BuyProductID(kProductIDNonConsumable);
    }

    /// <summary>
    /// 非消耗品
    /// </summary>
    public void BuyNonConsumable(UnityEngine.Events.UnityAction _Action)
    {
        m_Event.RemoveAllListeners();

        if (_Action != null)
        {
            m_Event.AddListener(_Action);
        }

        if (!IsInitialized())
        {
            InitializePurchasing();
        }
        print("Buy");
        BuyProductID(kProductIDNonConsumable);
    }

    public void DonateNonConsumable(int _Index)
    {
        print("斗內：" + _Index);
        if (!IsInitialized())
        {
            InitializePurchasing();
        }

        // _Index must lie within the array; only indexes 0 to 5 are registered with the store, so
        // any other ID fails the lookup in BuyProductID.
        BuyProductID(kProductIDNonConsumable_Arr[_Index]);
    }
    public void DonateNonConsumable(int _Index, UnityEngine.Events.UnityAction _Action)
    {
        m_Event.RemoveAllListeners();

        if (_Action != null)
        {
            m_Event.AddListener(_Action);
        }

        if (!IsInitialized())
        {
            InitializePurchasing();
        }
        print("Buy");
        BuyProductID(kProductIDNonConsumable_Arr[_Index]);
    }

    public void BuySubscription()
    {
        print("訂閱");
        if (!IsInitialized())
        {
            InitializePurchasing();
        }

        BuyProductID(kProductIDSubscription);
    }

    public void BuySubscription(UnityEngine.Events.UnityAction _Action)
    {
        m_Event.RemoveAllListeners();

        if (_Action != null)
        {
            m_Event.AddListener(_Action);
        }

        if (!IsInitialized())
        {
            InitializePurchasing();
        }

        BuyProductID(kProductIDSubscription);
    }

    


    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // Only products registered at initialization are found; a missing or unavailable one
            // is logged and no purchase starts.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // Asynchronous: the outcome comes back through ProcessPurchase or
                // OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    #endregion

    #region 還原
    public void RestorePurchases()
    {
        print("ReIAB");
        if (!IsInitialized())
        {
            return;
        }

        // Restore runs only on Apple platforms; elsewhere the call does nothing.
        if (Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The bool reports whether the restore request succeeded; restored items arrive
            // through ProcessPurchase.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // 安卓奇怪的訂閱無法還原報錯
        }
    }
    #endregion

    #region 初始化結果
    /// <summary>
    /// 初始化成功
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="extensions"></param>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // Runs here because it needs m_StoreController, which was just set.
        ChackifSubscriptionIsActive();
    }

    public void ChackifSubscriptionIsActive()
    {
        print("偵測是否訂閱");
        Product subscirptionProduct = m_StoreController.products.WithID(kProductIDSubscription);
        // A receipt is taken as an active subscription; expiry is not checked here.
        bool hasSubscription = subscirptionProduct.hasReceipt;
        // FindObjectOfType returns null when no active AdsControl is in the scene, and the calls
        // below would then throw, so one must exist when initialization completes.
        AdsControl adsControl = FindObjectOfType<AdsControl>();

        if (hasSubscription )
        {
            print("訂閱中");
            adsControl.IAPRemoveAds();
        }
        else
        {
            print("非訂閱中");
            adsControl.ResetIAPAds();
            // It's your job to keep track of the time remaining on the subscription,
            // it is not reported through the Purchasing module. You can work around
            // this by either updating the expiry time you keep for subscription
            // whenever the item is purchased, or you can have your own server
            // keep track for you and update the client when you next connect and
            // perform the initial verification
            // 職責在於在訂閱的剩餘時間內持續追踪報告
            // 你可以透過更新訂閱時間來解決此問題
        }
    }

    /// <summary>
    /// 初始化失敗
    /// </summary>
    /// <param name="error"></param>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    #endregion

    #region 購買結果
    /// <summary>
    /// 購買成功
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // 確認購買商品
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable))
        {
            // 購買消耗品
            print("購買了消耗性商品");
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable))
        {
            // 購買非消耗品
            print("購買了非消耗商品");
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscription))
        {
            // 購買訂閱品
            print("訂閱了商品");
        }
        else
        {
        }

        // Fires for every product, including donations and unmatched IDs, since the branches above
        // only print.
        m_Event.Invoke();
        // Complete tells the store the purchase is finished, so it is not delivered again on the
        // next launch.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 購買失敗
    /// </summary>
    /// <param name="product"></param>
    /// <param name="failureReason"></param>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // m_Event does not fire on failure; its listener stays attached until the next action
        // overload clears it.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
    #endregion
}

/*
 * Wraps in-app purchase and restore through UM_InAppPurchaseManager and reports outcomes through
 * static events. Static flags allow one connection attempt, one purchase and one restore at a
 * time. Each flag is cleared by its callback, which also removes itself from the client event.
 */
using UnityEngine;

public class MnPurchase : Singleton<MnPurchase> 
{
    /// <summary>
    /// Static, so this state is shared by every instance and outlives scene changes.
    /// </summary>
    public static bool isConnecting, isConnected, isInPurchase, isInRestore;
public static bool isAmazon = false;

    /// <summary>
    /// Each event starts with a no-op handler, so the direct calls below have a target even with no
    /// subscribers.
    /// </summary>
    public static event System.Action onSuccess = () => { };
    public static event System.Action onFail = () => { };
    public static event System.Action onRestoreSuccess = () => { };
    public static event System.Action onRestoreFail = () => { };

    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        Init();
    }

    void Init()
    {
        if (isConnected)
        {
            return;
        }

        if (isConnecting)
        {
            return;
        }

        isConnecting = true;
        MnDebug.Log("MnPurchaseSetup");
        // Subscribes through the singleton instance rather than this, so callbacks reach
        // Singleton<MnPurchase>.ins.
        UM_InAppPurchaseManager.Client.OnServiceConnected += Singleton<MnPurchase>.ins.OnBillingConnectFinishedAction;
        UM_InAppPurchaseManager.Client.Connect();
    }

    void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
    {
        UM_InAppPurchaseManager.Client.OnServiceConnected -= Singleton<MnPurchase>.ins.OnBillingConnectFinishedAction;
        isConnecting = false;
        // A failed connection leaves both flags false, so the next Init or PurchaseItem call tries
        // again.
        isConnected = result.isSuccess;
        if (result.isSuccess)
        {
            MnDebug.Log("OnBillingConnectFinishedAction True");
        }
        else
        {
            MnDebug.Log("OnBillingConnectFinishedAction False");
        }
    }

    public void PurchaseItem(string product)
    {
        if (isConnected == true)
        {
            // A second purchase while one is open is ignored without firing onFail.
            if (isInPurchase)
            {
                return;
            }

            isInPurchase = true;
            MnDebug.Log("PurchaseItem: " + product);
            UM_InAppPurchaseManager.Client.OnPurchaseFinished += Singleton<MnPurchase>.ins.OnPurchaseFlowFinishedAction;
            UM_InAppPurchaseManager.Client.Purchase(product);
        }
        else
        {
            // Without a connection, a reconnect starts and the purchase fails at once; it is not
            // retried after connecting.
            Init();
            onFail();
        }
    }

    void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {
        // Cleared first, so a success or fail handler can already start a new purchase.
        isInPurchase = false;

        MnDebug.Log("OnPurchaseFlowFinishedAction " + result.product.id + result.isSuccess);
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= Singleton<MnPurchase>.ins.OnPurchaseFlowFinishedAction;
        if (result.isSuccess)
        {
            onSuccess();
        }
        else
        {
            onFail();
        }
    }

    public void RestorePuchases()
    {
        if (isInRestore)
        {
            return;
        }

        isInRestore = true;
        MnDebug.Log("RestorePuchases");
        UM_InAppPurchaseManager.Client.OnRestoreFinished += Singleton<MnPurchase>.ins.OnPurchasesRestoreFinishedAction;
        UM_InAppPurchaseManager.Client.RestorePurchases();
    }

    void OnPurchasesRestoreFinishedAction(UM_BaseResult result)
    {
        isInRestore = false;

        MnDebug.Log("OnPurchasesRestoreFinishedAction " + result.IsSucceeded);
        UM_InAppPurchaseManager.Client.OnRestoreFinished -= Singleton<MnPurchase>.ins.OnPurchasesRestoreFinishedAction;
        if (result.IsSucceeded)
        {
            onRestoreSuccess();
        }
        else
        {
            onRestoreFail();
        }
    }
}

// Stand-in for Stan's Assets' billing client: it answers unpaid (connects, sells nothing, restores nothing).
using System;
using System.Collections.Generic;

public class UM_InAppClient
{
    private readonly HashSet<string> purchased = new HashSet<string>();
    private readonly HashSet<string> testAllowed = new HashSet<string>();

    public event Action<UM_BillingConnectionResult> OnServiceConnected = delegate { };
    public event Action<UM_PurchaseResult> OnPurchaseFinished = delegate { };
    public event Action<UM_BaseResult> OnRestoreFinished = delegate { };

    public void Connect()
    {
        OnServiceConnected(new UM_BillingConnectionResult(true));
    }

    public bool IsProductPurchased(string id)
    {
        return purchased.Contains(id);
    }

    // Fails at once unless a test allowed this product (SetTestPurchase).
    public void Purchase(string id)
    {
        bool success = testAllowed.Remove(id);
        if (success)
        {
            purchased.Add(id);
        }
        OnPurchaseFinished(new UM_PurchaseResult(UM_InAppPurchaseManager.GetProductById(id), success));
    }

    public void RestorePurchases()
    {
        OnRestoreFinished(new UM_BaseResult(false));
    }

    // TEST ONLY: lets the next Purchase(id) succeed. No start, setting or scene may call it.
    public void SetTestPurchase(string id)
    {
        testAllowed.Add(id);
    }
}

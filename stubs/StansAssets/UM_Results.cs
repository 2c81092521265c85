// Stand-in for Stan's Assets' billing results: UM_BaseResult, UM_BillingConnectionResult, UM_PurchaseResult.
public class UM_BaseResult
{
    public bool IsSucceeded;

    public UM_BaseResult(bool succeeded)
    {
        IsSucceeded = succeeded;
    }
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;

    public UM_BillingConnectionResult(bool success)
    {
        isSuccess = success;
    }
}

public class UM_PurchaseResult
{
    public UM_InAppProduct product;
    public bool isSuccess;

    public UM_PurchaseResult(UM_InAppProduct product, bool success)
    {
        this.product = product;
        isSuccess = success;
    }
}

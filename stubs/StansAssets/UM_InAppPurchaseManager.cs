// Stand-in for Stan's Assets' UM_InAppPurchaseManager: the store's billing client and products.
using System.Collections.Generic;

public static class UM_InAppPurchaseManager
{
    private static readonly Dictionary<string, UM_InAppProduct> products = new Dictionary<string, UM_InAppProduct>();

    public static UM_InAppClient Client { get; } = new UM_InAppClient();

    public static UM_InAppProduct GetProductById(string id)
    {
        UM_InAppProduct product;
        // Any id yields a product here, not only configured ones.
        if (!products.TryGetValue(id, out product))
        {
            product = new UM_InAppProduct(id);
            products[id] = product;
        }
        return product;
    }
}

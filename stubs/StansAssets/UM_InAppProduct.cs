// Stand-in for Stan's Assets' UM_InAppProduct: a store product's id and shown price.
public class UM_InAppProduct
{
    // The stand-in store has no price list, so every product shows this price.
    public const string DefaultPrice = "$0.99";

    public string id;
    public string LocalizedPrice = DefaultPrice;

    public UM_InAppProduct(string id)
    {
        this.id = id;
    }
}

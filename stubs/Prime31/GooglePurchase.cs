// Stand-in for the billing plug-in's GooglePurchase: a bought product.
public class GooglePurchase
{
	public string productId;
}

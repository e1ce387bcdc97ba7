// Stand-in for the billing plug-in's GoogleSkuInfo: a product and its store price.
public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

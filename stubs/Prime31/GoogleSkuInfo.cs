// Stand-in for Prime31's GoogleSkuInfo (store details of a product). Offline there are none.
public class GoogleSkuInfo
{
}

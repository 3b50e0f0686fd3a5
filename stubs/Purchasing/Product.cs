// Stand-in for Unity's store billing (UnityEngine.Purchasing): type only. No purchase ever
// completes here; only a test's own call of CoinsView.CallBackBuy credits one.
namespace UnityEngine.Purchasing
{
    public class Product
    {
    }
}

/*
 * Declares the signature for handlers of network status change notifications.
 */
namespace iTuner
{
    public delegate void NetworkStatusChangedHandler(object sender, NetworkStatusChangedArgs e); // 定義委派事件
}

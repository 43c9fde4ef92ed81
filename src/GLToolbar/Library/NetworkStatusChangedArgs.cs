using System;

namespace iTuner
{
    public class NetworkStatusChangedArgs : EventArgs
    {
    }
}

using System;
using UnityEngine;

namespace IceEngine.Utils
{
    public sealed class NetUtil
    {
        private NetUtil() { }

        /// <summary>
        /// Asks the engine whether the network can be reached, logs it and hands the answer to the
        /// callback when one is given.
        /// </summary>
        public static void checkConnection(Action<bool> callback)
        {
            bool reachable = Application.internetReachability != NetworkReachability.NotReachable;
            Debug.Log("NetUtil: network " + (reachable ? "reachable" : "not reachable"));
            if (callback != null)
                callback(reachable);
        }
    }
}

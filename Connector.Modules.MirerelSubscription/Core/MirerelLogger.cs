/*
 * Hands out one lazily created NLog logger shared by the whole module.
 */
using NLog;

namespace Connector.Modules.MirerelSubscription.Core
{
    public class MirerelLogger
    {
        private static Logger _instance;

        public static Logger Logger => _instance ?? (_instance = LogManager.GetLogger("CourierLogger"));
    }
}

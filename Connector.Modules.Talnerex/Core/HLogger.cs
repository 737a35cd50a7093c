/*
 * Lazily creates and caches one shared NLog logger named CourierLogger for the module.
 */
using NLog;

namespace Connector.Modules.Talnerex.Core
{
    public class HLogger
    {
        private static Logger _instance;

        public static Logger Logger => _instance ?? (_instance = LogManager.GetLogger("CourierLogger"));
    }
}

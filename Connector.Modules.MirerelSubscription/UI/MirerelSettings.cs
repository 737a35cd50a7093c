/*
 * Per-login module settings stored as XML: the subscription token and the processing switch.
 */
namespace Connector.Modules.MirerelSubscription.UI
{
    public class MirerelSettings
    {
        public string SubscriptionToken { get; set; }
        public bool EnableProcess { get; set; }
    }
}

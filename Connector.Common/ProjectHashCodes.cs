namespace Connector.Common
{
    /// <summary>
    /// Product identifiers, one per module; each module reports its own as ProjectHashCode.
    /// </summary>
    public static class ProjectHashCodes
    {
        public const string Talnerex = "Talnerex";
        public const string Nordavo = "Nordavo";
        public const string MirerelSubscription = "MirerelSubscription";
    }
}

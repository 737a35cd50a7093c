namespace Connector.Common
{
    /// <summary>
    /// Exchange platform a log line belongs to; the modules pass it as the log argument.
    /// </summary>
    public enum ExchangePlatform
    {
        SfCourier,
        Nordavo,
        Diadoc
    }
}

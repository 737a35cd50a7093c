using Connector.Common;

namespace Connector.Modules.Nordavo
{
    /// <summary>
    /// The Nordavo module's contract; it lives in the module's own assembly, which Process names
    /// in its error log.
    /// </summary>
    public interface INordavoModule : IConnectorModule
    {
    }
}

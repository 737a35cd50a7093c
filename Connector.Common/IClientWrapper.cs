using System;
using Syletro.Eds.Api;
using Syletro.Eds.Core;

namespace Connector.Common
{
    /// <summary>
    /// The host's connection to the exchange service, handed to each module in Init.
    /// </summary>
    public interface IClientWrapper
    {
        AccountConfiguration AccountConfigurations { get; }
        ComClient ComClient { get; }
        /// <summary>
        /// Item1 is true when the card could not be had; Item2 is the card otherwise.
        /// </summary>
        Tuple<bool, DocumentCard> GetDocumentCard(long documentId);
    }

    public class AccountConfiguration
    {
        public string Login { get; set; }
        public string ConnectorLogin { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Syletro.Eds.Core;

namespace Connector.Common
{
    /// <summary>
    /// A module's local event store, handed in by the host.
    /// </summary>
    public interface ISqliteDatabase : IDisposable
    {
        void SetTableNamePrefix(string prefix);
        /// <summary>
        /// The events not yet marked processed.
        /// </summary>
        List<DocumentEvent> GetNewEvents();
        /// <summary>
        /// False when the events could not be stored.
        /// </summary>
        bool InsertDocumentEvents(IEnumerable<DocumentEvent> events);
        void SetEventProcessed(long eventId);
        void DeleteProcessedEvents();
    }

    /// <summary>
    /// The host's record of which module handled which event, handed in by the host.
    /// </summary>
    public interface ISubscriptionEventManager
    {
        void SetEventProcessed(long eventId, DocumentEventType eventType, Type moduleType, string connectorLogin, ISqliteDatabase database);
    }
}

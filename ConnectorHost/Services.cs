using System;
using System.Collections.Generic;
using System.Linq;
using Connector.Common;
using Syletro.Eds.Api;
using Syletro.Eds.Core;

namespace ConnectorHost
{
    /// <summary>
    /// A module's event store, kept in memory: events with a processed flag.
    /// </summary>
    public class EventStore : ISqliteDatabase
    {
        public string TableNamePrefix { get; private set; }
        public List<DocumentEvent> Events { get; } = new List<DocumentEvent>();
        public HashSet<long> Processed { get; } = new HashSet<long>();

        public void SetTableNamePrefix(string prefix)
        {
            TableNamePrefix = prefix;
        }

        public List<DocumentEvent> GetNewEvents()
        {
            return Events.Where(e => !Processed.Contains(e.Id)).ToList();
        }

        /// <summary>
        /// Stores all of the events, or none of them when one is stored already.
        /// </summary>
        public bool InsertDocumentEvents(IEnumerable<DocumentEvent> events)
        {
            var list = events.ToList();
            if (list.Any(e => Events.Any(stored => stored.Id == e.Id)))
                return false;
            Events.AddRange(list);
            return true;
        }

        public void SetEventProcessed(long eventId)
        {
            Processed.Add(eventId);
        }

        public void DeleteProcessedEvents()
        {
            Events.RemoveAll(e => Processed.Remove(e.Id));
        }

        public void Dispose()
        {
        }
    }

    public class SubscriptionEventManager : ISubscriptionEventManager
    {
        public void SetEventProcessed(long eventId, DocumentEventType eventType, Type moduleType, string connectorLogin, ISqliteDatabase database)
        {
            database.SetEventProcessed(eventId);
        }
    }

    /// <summary>
    /// The connection to the server, with the login serving as both the user's and the
    /// connector's.
    /// </summary>
    public class ClientWrapper : IClientWrapper
    {
        public ClientWrapper(ComClient server, string login)
        {
            ComClient = server;
            AccountConfigurations = new AccountConfiguration { Login = login, ConnectorLogin = login };
        }

        public AccountConfiguration AccountConfigurations { get; }
        public ComClient ComClient { get; }

        public Tuple<bool, DocumentCard> GetDocumentCard(long documentId)
        {
            var card = ComClient.DocumentCards.FirstOrDefault(c => c.Id == documentId);
            return Tuple.Create(card == null, card);
        }
    }
}

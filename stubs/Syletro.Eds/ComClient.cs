// Stand-in for the exchange service's client (Syletro.Eds.Api), which can't be had. It is the
// server itself: its state lies in the public lists below, which XmlSerializer loads from a file
// and writes back, and every method works on those lists.
using System.Collections.Generic;
using System.Linq;
using Syletro.Eds.Core;

namespace Syletro.Eds.Api
{
    public class ComClient
    {
        public List<Company> Companies { get; set; } = new List<Company>();
        public List<TicketDetails> Tickets { get; set; } = new List<TicketDetails>();
        public List<DocumentCard> DocumentCards { get; set; } = new List<DocumentCard>();
        public List<Subscription> Subscriptions { get; set; } = new List<Subscription>();
        public List<DelayedDispatch> DelayedDispatches { get; set; } = new List<DelayedDispatch>();

        /// <summary>
        /// The stored receipt, or null; this stand-in always answers with content and signatures.
        /// </summary>
        public TicketDetails TicketGet(long id, bool withoutContent, bool withoutSignatures)
        {
            return Tickets.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>
        /// The company with this INN, and with this code and KPP where they are given; null when
        /// there is none.
        /// </summary>
        public Company FindCompany(string inn, string code, string kpp)
        {
            return Companies.FirstOrDefault(c => c.Inn == inn
                                                 && (string.IsNullOrEmpty(code) || c.Code == code)
                                                 && (string.IsNullOrEmpty(kpp) || c.Kpp == kpp));
        }

        public Company Company(long id)
        {
            return Companies.FirstOrDefault(c => c.Id == id);
        }

        /// <summary>
        /// Queues the dispatch and returns its number, counted from 1.
        /// </summary>
        public long AddDelayedDispatch(DelayedDispatch dispatch)
        {
            DelayedDispatches.Add(dispatch);
            return DelayedDispatches.Count;
        }

        public List<Subscription> GetSubscriptions()
        {
            return Subscriptions;
        }

        /// <summary>
        /// Up to count events of the subscription, oldest first; they stay until removed.
        /// </summary>
        public SubscriptionEvents GetSubscriptionEventsWithTotalsByCount(string token, int count)
        {
            return new SubscriptionEvents { Events = GetSubscription(token).Events.Take(count).ToList() };
        }

        public void RemoveSubscriptionEvents(string token, long[] eventIds)
        {
            GetSubscription(token).Events.RemoveAll(e => eventIds.Contains(e.Id));
        }

        private Subscription GetSubscription(string token)
        {
            return Subscriptions.Single(s => s.Token == token);
        }
    }
}

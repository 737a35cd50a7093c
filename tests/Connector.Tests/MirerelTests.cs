/*
 * Tests run the Mirerel subscription worker through a host built on an in-memory ComClient with
 * one company, two document cards (a cooperation agreement and an invoice) and one subscription
 * under the token "partner". xUnit builds a fresh instance for each test, so every test gets its
 * own listener and its own rewrite of mailSettings.xml, and Dispose puts the shipped text back.
 * Each test calls Pass once and then checks three places: the server's subscription events, the
 * worker's local event store and the mail the listener captured.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Connector.Modules.MirerelSubscription.Core;
using Connector.Modules.MirerelSubscription.UI;
using ConnectorHost;
using Syletro.Eds.Api;
using Syletro.Eds.Core;
using Xunit;

namespace Connector.Tests
{
    public class MirerelTests : IDisposable
    {
        private static readonly string MailSettings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailSettings.xml");
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the file's shipped
        /// text before it is overwritten; if the file is missing at that point, ReadAllText throws
        /// and the test fails to construct.
        /// </summary>
        private readonly string _shipped = File.ReadAllText(MailSettings);
        private readonly SmtpListener _smtp = new SmtpListener();

        /// <summary>
        /// Points the shipped mail settings at the test's SMTP listener until the test ends.
        /// </summary>
        public MirerelTests()
        {
            // StreamWriter truncates the existing file, so only the serialized credentials remain,
            // with the listener's OS-chosen port written as a string.
            using (var writer = new StreamWriter(MailSettings))
                new XmlSerializer(typeof(MailCredentials)).Serialize(writer, new MailCredentials { UserName = "robot@courier.example", Host = "127.0.0.1", Port = _smtp.Port.ToString() });
        }

        public void Dispose()
        {
            // Writing the text back also recreates the file after the test that deletes it, so
            // later tests start from the shipped settings again.
            File.WriteAllText(MailSettings, _shipped);
            _smtp.Dispose();
        }

        private static DocumentEvent Event(long id, DocumentEventType type, long documentId) => new DocumentEvent { Id = id, EventType = type, DocumentId = documentId };

        private static Host Start(bool enable, params DocumentEvent[] events)
        {
            // Both cards name receiver 5, which is the company's Id. The subscription token
            // matches the SubscriptionToken in the settings passed below.
            var server = new ComClient
            {
                Companies = { new Company { Id = 5, Inn = "7700000001", Kpp = "770001001", Code = "2BE-5" } },
                DocumentCards =
                {
                    new DocumentCard { Id = 7, DocumentTypeCode = "Agreement_Cooperation", ReceiverId = 5, ReceiverName = "ООО Ромашка" },
                    new DocumentCard { Id = 8, DocumentTypeCode = "Invoice", ReceiverId = 5, ReceiverName = "ООО Ромашка" }
                },
                Subscriptions = { new Subscription { Token = "partner", Events = events.ToList() } }
            };
            return TestHost.Start(server, new MirerelSettings { EnableProcess = enable, SubscriptionToken = "partner" });
        }

        /// <summary>
        /// The host keeps one store per worker, keyed by the worker's type.
        /// </summary>
        private static EventStore Store(Host host) => host.Stores[typeof(MirerelSubscriptionWorker)];

        [Fact]
        public void Pass_MovesTheEvents_AndMailsANoticeForACooperationAgreement()
        {
            using (var host = Start(true, Event(1, DocumentEventType.DocumentArrived, 7)))
            {
                host.Pass();

                // Received returns as soon as any mail has arrived, or after ten seconds
                // otherwise. Assert.Single also fails if more than one notice was sent.
                string mail = Assert.Single(_smtp.Received(TimeSpan.FromSeconds(10)));
                Assert.Contains("To: notice@courier.example", mail);
                // The listener decodes a base64 body to UTF-8, so the Cyrillic receiver name and
                // the CRLF-separated INN and KPP lines are matched as plain text.
                Assert.Contains("для компании ООО Ромашка\r\nИНН 7700000001\r\nКПП 770001001", mail);
                Assert.Empty(host.Server.Subscriptions[0].Events);
                Assert.Empty(Store(host).Events);
            }
        }

        [Fact]
        public void Pass_WithProcessingOff_LeavesTheEventsOnTheServer()
        {
            using (var host = Start(false, Event(1, DocumentEventType.DocumentArrived, 7)))
            {
                host.Pass();

                Assert.Single(host.Server.Subscriptions[0].Events);
                // With no mail expected, Received waits out the full second before returning an
                // empty list.
                Assert.Empty(_smtp.Received(TimeSpan.FromSeconds(1)));
            }
        }

        [Fact]
        public void Pass_MarksAndDeletesOtherEventsAndDocuments_WithoutMail()
        {
            // Neither a new ticket on the agreement nor a completed approval step on the invoice
            // gets a notice, yet both events must still leave the server and the store.
            using (var host = Start(true, Event(1, DocumentEventType.NewTicket, 7), Event(2, DocumentEventType.ApprovalStepCompleted, 8)))
            {
                host.Pass();

                Assert.Empty(host.Server.Subscriptions[0].Events);
                Assert.Empty(Store(host).Events);
                Assert.Empty(_smtp.Received(TimeSpan.FromSeconds(1)));
            }
        }

        [Fact]
        public void Pass_RemovesFromTheServerOnlyTheEventsItStored()
        {
            using (var host = Start(true, Event(3, DocumentEventType.DocumentArrived, 8), Event(4, DocumentEventType.DocumentArrived, 8)))
            {
                // Event 3 is in the store already, for a document without a card, so it stays new
                // and storing it again fails.
                Store(host).InsertDocumentEvents(new[] { Event(3, DocumentEventType.DocumentArrived, 99) });

                host.Pass();

                // Event 4 was stored and handled, so it is removed from the server; event 3
                // clashed with the stored copy and stays.
                Assert.Equal(new[] { 3L }, host.Server.Subscriptions[0].Events.Select(e => e.Id));
                // What remains is the pre-inserted copy of event 3, for document 99; event 4 has
                // already left the store.
                Assert.Equal(new[] { 3L }, Store(host).Events.Select(e => e.Id));
            }
        }

        [Fact]
        public void Pass_WithoutMailSettings_SendsNoMail_ButHandlesTheEvent()
        {
            // The file is deleted before the host starts, so the worker never sees any mail
            // settings.
            File.Delete(MailSettings);
            using (var host = Start(true, Event(1, DocumentEventType.DocumentArrived, 7)))
            {
                host.Pass();

                Assert.Empty(_smtp.Received(TimeSpan.FromSeconds(1)));
                Assert.Empty(Store(host).Events);
            }
        }
    }
}

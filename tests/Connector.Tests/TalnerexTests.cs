/*
 * Tests of TalnerexDownloadTicket, which reads a subscription's new-ticket events and saves each
 * eligible receipt, together with its signatures, as a zip named after the ticket id in the
 * configured folder. It then marks the events processed both on the server and in the host's event
 * store. The fake server holds tickets 1 to 9 built by Ticket, and Start subscribes the host's
 * login to the given events. The tests cover the four accepted type pairs, disabled processing, an
 * archive already on disk, a failed save retried on the next pass, and the file-name mask.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Connector.Modules.Talnerex.Core;
using Connector.Modules.Talnerex.UI;
using ConnectorHost;
using Ionic.Zip;
using Syletro.Eds.Api;
using Syletro.Eds.Core;
using Xunit;
using T = Syletro.Eds.Core.TransportDocumentType;
using X = Syletro.Eds.Core.ExtendedDocumentType;

namespace Connector.Tests
{
    public class TalnerexTests : IDisposable
    {
        private readonly string _folder = TestHost.TempFolder();

        public void Dispose()
        {
            // The folder exists only if a test or a pass created it; the test with processing off
            // never does.
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Every ticket has the same date, document id, direction and types and differs only in Id
        /// and content, so the file names and contents show which ticket was saved.
        /// </summary>
        private static TicketDetails Ticket(long id) => new TicketDetails
        {
            Id = id,
            Date = new DateTime(2024, 3, 5),
            DocumentId = 7,
            Direction = "Incoming",
            Type = T.ReconciliationActStatus,
            ExtendedType = X.FormalizedDocument,
            Content = new TicketContent { Content = Encoding.UTF8.GetBytes($"<ticket id=\"{id}\"/>") },
            Signatures = { new byte[] { 1, 2, 3 } }
        };

        /// <summary>
        /// eventType defaults to NewTicket; other event types are passed only to show that they are
        /// skipped.
        /// </summary>
        private static DocumentEvent NewTicket(long id, T type, X extended, long? ticketId, DocumentEventType eventType = DocumentEventType.NewTicket) =>
            new DocumentEvent { Id = id, EventType = eventType, TicketType = type, ExtendedTicketType = extended, TicketId = ticketId };

        private Host Start(bool enable, params DocumentEvent[] events)
        {
            var server = new ComClient();
            server.Tickets.AddRange(Enumerable.Range(1, 9).Select(i => Ticket(i)));
            // With the mask "{id}_{0}", an entry name is the ticket id, an underscore and then the
            // date, in the form the expected entry names show.
            var host = TestHost.Start(server, new TalnerexSettings { EnableProcess = enable, DownLoadFilePath = _folder, TicketNameMask = "{id}_{0}" });
            // The subscription's token is the host's login, and the subscription is added after
            // Start but before any Pass.
            server.Subscriptions.Add(new Subscription { Token = host.Login, Events = events.ToList() });
            return host;
        }

        /// <summary>
        /// Each module type has its own store in host.Stores; this one records which event ids
        /// TalnerexDownloadTicket has handled.
        /// </summary>
        private static EventStore Store(Host host) => host.Stores[typeof(TalnerexDownloadTicket)];

        [Fact]
        public void Pass_SavesTheReceiptAndItsSignatureAsZip_AndMarksTheEvent()
        {
            using (var host = Start(true, NewTicket(11, T.InvoiceExchangeStatus, X.DeliveryFromOper, 5)))
            {
                host.Pass();

                using (var zip = ZipFile.Read(Path.Combine(_folder, "5.zip")))
                {
                    // The entry name is the mask's result plus .xml, and each signature is stored
                    // beside it with a numbered .sig suffix starting at 1.
                    Assert.Equal(new[] { "5_05032024.xml", "5_05032024.xml.1.sig" }, zip.Entries.Select(e => e.FileName));
                    var receipt = new MemoryStream();
                    zip["5_05032024.xml"].Extract(receipt);
                    Assert.Equal("<ticket id=\"5\"/>", Encoding.UTF8.GetString(receipt.ToArray()));
                }
                // Marking reaches both the server, whose event list ends up empty, and the local
                // store.
                Assert.Empty(host.Server.Subscriptions[0].Events);
                Assert.Empty(Store(host).GetNewEvents());
            }
        }

        [Fact]
        public void Pass_SavesOnlyTheFourTypePairsWithATicketId_AndMarksEveryEvent()
        {
            using (var host = Start(true,
                       NewTicket(1, T.InvoiceExchangeStatus, X.DeliveryFromOper, 1),
                       NewTicket(2, T.UniversalTransferDocumentStatus, X.ConfirmFromOperForUnivDocActTransferOrAccountingDocProvider, 2),
                       NewTicket(3, T.ReconciliationActStatus, X.FormalizedDocument, 3),
                       NewTicket(4, T.UniversalCorrectionDocumentStatus, X.ConfirmFromOperForUnivCorrectionDocument, 4),
                       NewTicket(5, T.InvoiceExchangeStatus, X.FormalizedDocument, 5),
                       NewTicket(6, T.UniversalCorrectionDocumentStatus, X.DeliveryFromOper, 6),
                       NewTicket(7, T.InvoiceExchangeStatus, X.DeliveryFromOper, 7, DocumentEventType.NewSignatureVerification),
                       NewTicket(8, T.InvoiceExchangeStatus, X.DeliveryFromOper, null)))
            {
                host.Pass();

                // Events 1 to 4 are the four accepted pairs of transport and extended type. Event
                // 5 and event 6 mix types across pairs, event 7 is not a NewTicket event and event
                // 8 has no ticket id, so none of these four is saved.
                Assert.Equal(new[] { "1.zip", "2.zip", "3.zip", "4.zip" }, Directory.GetFiles(_folder).Select(Path.GetFileName).OrderBy(f => f));
                // All eight are recorded as processed, skipped ones included, so they are not
                // offered again.
                Assert.Equal(8, Store(host).Processed.Count);
                Assert.Empty(Store(host).GetNewEvents());
            }
        }

        [Fact]
        public void Pass_WithProcessingOff_OnlyMarksTheEvents()
        {
            using (var host = Start(false, NewTicket(1, T.InvoiceExchangeStatus, X.DeliveryFromOper, 1)))
            {
                host.Pass();

                // With processing off, the receipt folder is never even created.
                Assert.False(Directory.Exists(_folder));
                Assert.Contains(1L, Store(host).Processed);
            }
        }

        [Fact]
        public void Pass_LeavesAnArchiveThatIsAlreadyThere()
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllText(Path.Combine(_folder, "1.zip"), "saved before");
            using (var host = Start(true, NewTicket(1, T.InvoiceExchangeStatus, X.DeliveryFromOper, 1)))
            {
                host.Pass();

                // An existing archive is not overwritten, yet its event still counts as processed.
                Assert.Equal("saved before", File.ReadAllText(Path.Combine(_folder, "1.zip")));
                Assert.Contains(1L, Store(host).Processed);
            }
        }

        [Fact]
        public void Pass_LeavesTheEventOfAReceiptThatFailedToSave_ForTheNextPass()
        {
            // A file sitting at the folder's path makes the save fail, and the event must stay new
            // so that the next pass retries it.
            File.WriteAllText(_folder, "a file where the receipt folder should be");
            using (var host = Start(true, NewTicket(1, T.InvoiceExchangeStatus, X.DeliveryFromOper, 1)))
            {
                host.Pass();
                Assert.Single(Store(host).GetNewEvents());

                File.Delete(_folder);
                host.Pass();

                // Once the blocking file is gone, the second pass creates the folder and the
                // archive.
                Assert.True(File.Exists(Path.Combine(_folder, "1.zip")));
                Assert.Empty(Store(host).GetNewEvents());
            }
        }

        [Fact]
        public void BuildFileNameString_FillsEveryPlaceholder()
        {
            // Here {id} gives 42, {0} gives the date, {1} gives DocumentId 7, {2} gives Direction,
            // and {3} and {4} give the names of Type and ExtendedType; all other characters,
            // including the trailing dot, pass through unchanged.
            Assert.Equal("42-05032024-7-Incoming-ReconciliationActStatus-FormalizedDocument.",
                TalnerexDownloadTicket.BuildFileNameString("{id}-{0}-{1}-{2}-{3}-{4}.", Ticket(42)));
        }
    }
}

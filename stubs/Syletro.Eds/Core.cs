// Stand-in for the exchange service's client types (Syletro.Eds.Core), which can't be had:
// only the types and members that the connector modules use, as plain data that XmlSerializer
// reads and writes.
using System;
using System.Collections.Generic;

namespace Syletro.Eds.Core
{
    public enum DocumentEventType
    {
        NewSignatureVerification,
        NewTicket,
        DocumentArrived,
        ApprovalStepCompleted
    }

    public enum TransportDocumentType
    {
        InvoiceExchangeStatus,
        UniversalTransferDocumentStatus,
        ReconciliationActStatus,
        UniversalCorrectionDocumentStatus
    }

    public enum ExtendedDocumentType
    {
        DeliveryFromOper,
        ConfirmFromOperForUnivDocActTransferOrAccountingDocProvider,
        FormalizedDocument,
        ConfirmFromOperForUnivCorrectionDocument
    }

    public class DocumentEvent
    {
        public long Id { get; set; }
        public DocumentEventType EventType { get; set; }
        public long DocumentId { get; set; }
        public long? TicketId { get; set; }
        public TransportDocumentType TicketType { get; set; }
        public ExtendedDocumentType ExtendedTicketType { get; set; }
    }

    public class Ticket
    {
        public long Id { get; set; }
        public DateTime Date { get; set; }
        public long DocumentId { get; set; }
        public string Direction { get; set; }
        public TransportDocumentType Type { get; set; }
        public ExtendedDocumentType ExtendedType { get; set; }
    }

    /// <summary>
    /// A receipt with its XML and the signatures made over it.
    /// </summary>
    public class TicketDetails : Ticket
    {
        public TicketContent Content { get; set; }
        public List<byte[]> Signatures { get; set; } = new List<byte[]>();
    }

    public class TicketContent
    {
        public byte[] Content { get; set; }
    }

    public class Company
    {
        public long Id { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        /// <summary>
        /// The exchange participant's identifier.
        /// </summary>
        public string Code { get; set; }
    }

    public class DocumentCard
    {
        public long Id { get; set; }
        public string DocumentTypeCode { get; set; }
        public long ReceiverId { get; set; }
        public string ReceiverName { get; set; }
    }

    public class Subscription
    {
        public string Token { get; set; }
        public List<DocumentEvent> Events { get; set; } = new List<DocumentEvent>();
    }

    public class SubscriptionEvents
    {
        public List<DocumentEvent> Events { get; set; }
    }

    public class ClientQuery
    {
        public string Inn { get; set; }
        public string Kpp { get; set; }
    }

    /// <summary>
    /// A file that the service sends to its receivers between From and To.
    /// </summary>
    public class DelayedDispatch
    {
        public byte[] Content { get; set; }
        public bool IsNeedSign { get; set; }
        public string FileName { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public string Number { get; set; }
        public string TypeCode { get; set; }
        public string MimeType { get; set; }
        public List<ClientQuery> Receivers { get; set; }
    }
}

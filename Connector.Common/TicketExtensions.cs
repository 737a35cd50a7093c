using System.Collections.Generic;
using Syletro.Eds.Core;

namespace Connector.Common
{
    public enum DownloadedFileType
    {
        Signature
    }

    public static class TicketExtensions
    {
        /// <summary>
        /// The receipt's signatures, each named after the receipt's entry name: "receipt.xml"
        /// gives "receipt.xml.1.sig", "receipt.xml.2.sig" and so on.
        /// </summary>
        public static IEnumerable<(DownloadedFileType, string, byte[])> GetSignFiles(this TicketDetails ticket, string entryName)
        {
            for (int i = 0; i < ticket.Signatures.Count; i++)
            {
                yield return (DownloadedFileType.Signature, $"{entryName}.{i + 1}.sig", ticket.Signatures[i]);
            }
        }
    }
}

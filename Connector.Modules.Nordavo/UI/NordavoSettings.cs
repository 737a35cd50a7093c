/*
 * Settings saved to XML: whether agreement upload runs and which folder it scans.
 */
using Connector.Common;

namespace Connector.Modules.Nordavo.UI
{
    public class NordavoSettings
    {
        #region Properties
        public bool EnableUploadAgreement { get; set; }
        public string SourceFilePath { get; set; }
        
        #endregion
    }
}

using Ninject;
using Ninject.Infrastructure;
using Ninject.Modules;
using System.Windows.Forms;
using Connector.Common;
using Connector.Modules.Talnerex.Core;
using Connector.Modules.Talnerex.UI;
using Syletro.Eds.Api;
using Syletro.Eds.Core;

namespace Connector.Modules.Talnerex
{
    /// <summary>
    /// Ninject module that rebinds ITalnerexModule to the receipt-download implementation and
    /// exposes its kernel to that implementation.
    /// </summary>
    public class TalnerexModule : INinjectModule, IHaveKernel
    {
        public const string CompanyName = "Obvivex";

        /// <summary>
        /// Static so that TalnerexDownloadTicket can resolve ISubscriptionEventManager; it stays
        /// null until OnLoad has run.
        /// </summary>
        public static IKernel Kernel { get; set; }

        IKernel IHaveKernel.Kernel => Kernel;

        public string Name { get { return "Модуль загрузки квитанций для Obvivex"; } }

        /// <summary>
        /// Новые биндинги для обработки квитанций
        /// </summary>
        /// <param name="kernel"></param>
        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;

            // Rebind rather than Bind, so any existing binding of ITalnerexModule is replaced
            // instead of producing an ambiguous second one.
            kernel.Rebind<ITalnerexModule>().To<TalnerexDownloadTicket>();
        }

        public void OnUnload(IKernel kernel)
        {
            // Called by kernel.Unload(Name), so it only removes the binding made in OnLoad.
            kernel.Unbind<ITalnerexModule>();
        }

        public void OnVerifyRequiredModules()
        {

        }
    }

}

namespace Connector.Modules.Talnerex.UI
{
    /// <summary>
    /// Settings kept in the XML file; a missing or unreadable file yields all defaults: processing
    /// off and null path and mask.
    /// </summary>
    public class TalnerexSettings
    {
        /// <summary>
        /// Включено или выключено получение квитанций
        /// </summary>
        public bool EnableProcess { get; set; }

        /// <summary>
        /// Путь где будут сохранятся электронные квитанции
        /// </summary>
        public string DownLoadFilePath { get; set; }

        /// <summary>
        /// Маска имени файла квитанции
        /// </summary>
        public string TicketNameMask { get; set; }
    }
}

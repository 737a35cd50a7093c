/*
 * A Ninject module that binds IMirerelSubscriptionModule to MirerelSubscriptionWorker when loaded
 * and removes that binding on unload, keeping the kernel in a static property.
 */
using Connector.Common;
using Ninject;
using Ninject.Infrastructure;
using Ninject.Modules;
using NLog;

namespace Connector.Modules.MirerelSubscription
{
    public class MirerelSubscriptionModule : INinjectModule, IHaveKernel
    {
        public const string CompanyName = "Telverel";

        /// <summary>
        /// Static and set in OnLoad, so it stays null until the module is loaded; the explicit
        /// interface member returns this same kernel.
        /// </summary>
        public static IKernel Kernel { get; set; }
        IKernel IHaveKernel.Kernel => Kernel;

        public string Name => "Модуль подписки документов для " + CompanyName;

        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;

            // Rebind replaces any existing binding for the interface instead of adding a second
            // one.
            kernel.Rebind<IMirerelSubscriptionModule>().To<Core.MirerelSubscriptionWorker>();
        }

        public void OnUnload(IKernel kernel)
        {
            kernel.Unbind<IMirerelSubscriptionModule>();
        }

        public void OnVerifyRequiredModules()
        {
        }
    }
}

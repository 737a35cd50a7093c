/*
 * Checks that each of three Ninject modules, loaded in turn into one shared kernel, binds its
 * contract to the expected worker, exposes that kernel through its static Kernel property and
 * drops its bindings when unloaded by name. Each module is unloaded before the next one loads, so
 * only the two shared bindings carry over between checks.
 */
using System;
using Connector.Common;
using Connector.Modules.MirerelSubscription;
using Connector.Modules.Nordavo;
using Connector.Modules.Talnerex;
using ConnectorHost;
using Ninject;
using Ninject.Modules;
using Xunit;

namespace Connector.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void EachModule_BindsItsWorker_SetsItsKernel_AndUnloadsByName()
        {
            using (var kernel = new StandardKernel())
            {
                kernel.Bind<ISqliteDatabase>().To<EventStore>();
                kernel.Bind<ISubscriptionEventManager>().To<SubscriptionEventManager>();
                Check(kernel, new TalnerexModule(), typeof(ITalnerexModule), "TalnerexDownloadTicket", () => TalnerexModule.Kernel);
                Check(kernel, new NordavoModule(), typeof(INordavoModule), "NordavoUpload", () => NordavoModule.Kernel);
                Check(kernel, new MirerelSubscriptionModule(), typeof(IMirerelSubscriptionModule), "MirerelSubscriptionWorker", () => MirerelSubscriptionModule.Kernel);
            }
        }

        private static void Check(IKernel kernel, INinjectModule module, Type contract, string worker, Func<IKernel> moduleKernel)
        {
            kernel.Load(module);
            // Same checks reference identity, so the module must hold the very kernel that loaded
            // it.
            Assert.Same(kernel, moduleKernel());
            // Only the class name is compared, not the namespace.
            Assert.Equal(worker, kernel.Get(contract).GetType().Name);

            kernel.Unload(module.Name);
            // The module is unloaded by name and must be gone both as a module and as a source of
            // bindings for its contract.
            Assert.False(kernel.HasModule(module.Name));
            Assert.Empty(kernel.GetBindings(contract));
        }
    }
}

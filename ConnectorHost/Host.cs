using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Connector.Common;
using Connector.Modules.MirerelSubscription;
using Connector.Modules.Nordavo;
using Connector.Modules.Talnerex;
using Ninject;
using Ninject.Modules;
using Syletro.Eds.Api;

namespace ConnectorHost
{
    /// <summary>
    /// The host connector's part: loads the three Ninject modules with the host's services bound,
    /// resolves and initialises the module workers, feeds them their subscription events and
    /// runs their passes.
    /// </summary>
    public class Host : IDisposable
    {
        private readonly INinjectModule[] _ninjectModules = { new TalnerexModule(), new NordavoModule(), new MirerelSubscriptionModule() };

        public Host(ComClient server, string login)
        {
            Server = server;
            Login = login;
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Courier", login));
            // Each worker that asks for an event store gets its own, kept under the worker's type.
            Kernel.Bind<ISqliteDatabase>().ToMethod(context => Stores[context.Request.Target.Member.DeclaringType] = new EventStore());
            Kernel.Bind<ISubscriptionEventManager>().To<SubscriptionEventManager>();
            Kernel.Load(_ninjectModules);
            Modules = new List<IConnectorModule> { Kernel.Get<ITalnerexModule>(), Kernel.Get<INordavoModule>(), Kernel.Get<IMirerelSubscriptionModule>() };
            var clientWrapper = new ClientWrapper(server, login);
            Modules.ForEach(module => module.Init(clientWrapper));
        }

        public IKernel Kernel { get; } = new StandardKernel();
        public ComClient Server { get; }
        public string Login { get; }
        public List<IConnectorModule> Modules { get; }
        public Dictionary<Type, EventStore> Stores { get; } = new Dictionary<Type, EventStore>();

        /// <summary>
        /// One pass: the events of each subscribing module's types leave the connector's own
        /// subscription (the one whose token is the login) for that module's store; then every
        /// module processes.
        /// </summary>
        public void Pass(CancellationToken cancellationToken)
        {
            var own = Server.GetSubscriptions().FirstOrDefault(s => s.Token == Login);
            if (own != null)
            {
                foreach (var module in Modules.Where(m => m.UseSubscription))
                {
                    var events = own.Events.Where(e => module.EventTypes.Contains(e.EventType)).ToList();
                    if (Stores[module.GetType()].InsertDocumentEvents(events))
                        Server.RemoveSubscriptionEvents(Login, events.Select(e => e.Id).ToArray());
                }
            }
            Modules.ForEach(module => module.Process(cancellationToken));
        }

        /// <summary>
        /// A window with a tab for each module's settings panel; OK saves every panel and closes.
        /// </summary>
        public Form SettingsWindow()
        {
            var window = new Form { Text = "Connector settings", Size = new Size(820, 600) };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (var module in Modules)
            {
                var page = new TabPage(module.Name);
                page.Controls.Add(module.UserControl);
                tabs.TabPages.Add(page);
            }
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (sender, e) =>
            {
                Modules.ForEach(module => module.EventProcessed());
                window.Close();
            };
            window.Controls.Add(tabs);
            window.Controls.Add(ok);
            return window;
        }

        public void Dispose()
        {
            Modules.ForEach(module => module.Dispose());
            foreach (var module in _ninjectModules)
                Kernel.Unload(module.Name);
            Kernel.Dispose();
        }
    }
}

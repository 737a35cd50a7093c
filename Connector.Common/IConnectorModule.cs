using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using NLog;
using Syletro.Eds.Core;

namespace Connector.Common
{
    /// <summary>
    /// What the host connector calls on a module: Init once with its services, UserControl and
    /// EventProcessed for the settings window, then Process again and again. With
    /// UseSubscription the host puts the subscription events of EventTypes into the module's
    /// event store before Process.
    /// </summary>
    public interface IConnectorModule : IDisposable
    {
        string Name { get; }
        UserControl UserControl { get; }
        bool HasOwnSettings { get; }
        bool UseSubscription { get; }
        List<DocumentEventType> EventTypes { get; }
        string ProjectHashCode { get; }
        Logger Logger { get; }
        void Init(IClientWrapper clientWrapper);
        void Process(CancellationToken cancellationToken);
        void EventProcessed();
    }

    public interface ITalnerexModule : IConnectorModule
    {
    }

    public interface IMirerelSubscriptionModule : IConnectorModule
    {
    }
}

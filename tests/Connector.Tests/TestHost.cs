using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using Connector.Modules.Talnerex.UI;
using ConnectorHost;
using Syletro.Eds.Api;
using Xunit;

// The modules keep static run flags and settings paths, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Connector.Tests
{
    public static class TestHost
    {
        public static string Folder(string login) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Courier", login);

        /// <summary>
        /// Starts the host with a new login, after writing the given module settings to its files.
        /// </summary>
        public static Host Start(ComClient server, params object[] settings)
        {
            string login = "t" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Folder(login));
            foreach (var setting in settings)
            {
                string name = setting is TalnerexSettings ? "HSettings.xml" : setting.GetType().Name + ".xml";
                using (var writer = new StreamWriter(Path.Combine(Folder(login), name)))
                    new XmlSerializer(setting.GetType()).Serialize(writer, setting);
            }
            return new Host(server, login);
        }

        public static void Pass(this Host host) => host.Pass(CancellationToken.None);

        public static string TempFolder() => Path.Combine(Path.GetTempPath(), "connector-tests-" + Guid.NewGuid().ToString("N"));
    }
}

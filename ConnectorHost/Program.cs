/*
 * Reads the server state and the login from the arguments, builds a Host, then either shows its
 * settings window or runs passes on a second thread while the main thread waits on the console.
 * Every path that gets past the argument check disposes the host and then writes the server state
 * back over the same file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Connector.Common;
using Syletro.Eds.Api;

namespace ConnectorHost
{
    public static class Program
    {
        /// <summary>
        /// ConnectorHost &lt;server-state.xml&gt; &lt;login&gt; [--settings]: with --settings shows
        /// the settings window, otherwise runs a pass every 10 seconds until Enter; then writes
        /// the server state back.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With fewer than two arguments the file is never read, so that case and an unreadable
            // file both end in the usage message and exit code 1.
            var server = args.Length >= 2 ? Utils.DeserializeFromFile<ComClient>(args[0]) : null;
            if (server == null)
            {
                Console.Error.WriteLine("Usage: ConnectorHost <server-state.xml> <login> [--settings]; the state file must be readable.");
                return 1;
            }

            using (var host = new Host(server, args[1]))
            {
                if (args.Contains("--settings"))
                {
                    Application.Run(host.SettingsWindow());
                }
                else
                {
                    var stop = new CancellationTokenSource();
                    // The first pass starts at once. WaitOne returns true as soon as stop is
                    // cancelled, which ends the loop, and a pass already under way gets the same
                    // token.
                    var passes = new Thread(() =>
                    {
                        do host.Pass(stop.Token);
                        while (!stop.Token.WaitHandle.WaitOne(TimeSpan.FromSeconds(10)));
                    });
                    passes.Start();
                    Console.WriteLine("Running a pass every 10 seconds; press Enter to stop.");
                    Console.ReadLine();
                    stop.Cancel();
                    // Join lets the running pass finish before the host and its modules are
                    // disposed.
                    passes.Join();
                }
            }

            // Reached in both modes only after the host is disposed, so whatever the passes or
            // modules changed in server is saved.
            using (var writer = new StreamWriter(args[0]))
            {
                new XmlSerializer(typeof(ComClient)).Serialize(writer, server);
            }
            return 0;
        }
    }
}

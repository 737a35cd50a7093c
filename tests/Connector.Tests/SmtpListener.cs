/*
 * Runs a minimal SMTP server on loopback that serves one connection at a time on a background task
 * and keeps each message sent between DATA and a lone "." line. It answers 250 to every other
 * command, so it checks neither authentication nor command order. Received polls the shared list
 * until a message arrives or the wait ends, and returns a copy taken under the lock. Dispose stops
 * the listener, which makes the blocked accept throw and ends the serving loop through the
 * filtered catch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Connector.Tests
{
    /// <summary>
    /// A loopback SMTP listener that accepts every message and keeps its text.
    /// </summary>
    public sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port; Port reads it back from the bound endpoint.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> _messages = new List<string>();

        public SmtpListener()
        {
            // Start has to come before Port is read and before Serve calls AcceptTcpClient.
            _listener.Start();
            Task.Run(() => Serve());
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>
        /// The messages received within the given time, each as its headers and decoded body.
        /// </summary>
        public List<string> Received(TimeSpan wait)
        {
            var until = DateTime.Now + wait;
            // Polls every 50 ms and returns early once at least one message exists; with none, it
            // waits the whole duration.
            while (DateTime.Now < until && _messages.Count == 0)
                Thread.Sleep(50);
            lock (_messages)
                return new List<string>(_messages);
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = _listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        writer.WriteLine("220 localhost");
                        string line;
                        StringBuilder data = null;
                        // A session ends on QUIT or when the client closes the stream and ReadLine
                        // returns null.
                        while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                        {
                            if (data == null)
                            {
                                // Outside a message, DATA switches to body mode with 354, and any
                                // other line gets 250.
                                data = line.StartsWith("DATA") ? new StringBuilder() : null;
                                writer.WriteLine(data == null ? "250 OK" : "354 Go on");
                            }
                            else if (line != ".")
                                data.Append(line + "\r\n");
                            else
                            {
                                lock (_messages)
                                    _messages.Add(Decode(data.ToString()));
                                // Resetting to null lets the same connection send a further
                                // message after the terminating dot.
                                data = null;
                                writer.WriteLine("250 OK");
                            }
                        }
                        writer.WriteLine("221 Bye");
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is IOException)
            {
            }
        }

        private static string Decode(string message)
        {
            // Headers and body are split at the first blank line.
            int split = message.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string headers = message.Substring(0, split), body = message.Substring(split + 4);
            // Only when the headers mention base64 is the body decoded to UTF-8;
            // Convert.FromBase64String skips the CRLFs the body lines were joined with. Otherwise
            // the raw message is returned unchanged.
            return headers.Contains("base64") ? headers + "\r\n\r\n" + Encoding.UTF8.GetString(Convert.FromBase64String(body)) : message;
        }

        public void Dispose()
        {
            // Stopping the listener makes the pending AcceptTcpClient throw, which Serve's catch
            // absorbs.
            _listener.Stop();
        }
    }
}

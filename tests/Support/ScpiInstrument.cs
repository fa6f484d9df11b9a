using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace VenderScriptLib.Tests.Support
{
    /// <summary>
    /// An instrument on 127.0.0.1 (port 0): takes one client, records each command line and sends
    /// the reply answer(command) gives, or nothing when it gives null.
    /// </summary>
    internal sealed class ScpiInstrument : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> received = new List<string>();
        private readonly Task session;

        public ScpiInstrument(Func<string, string> answer)
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            session = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lock (received) received.Add(line);
                        string reply = answer(line);
                        if (reply != null) writer.Write(reply + "\r\n");
                    }
                }
            });
        }

        public int Port { get; }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The command lines, once the client has closed the connection.</summary>
        public string[] ReceivedUntilClosed()
        {
            if (!session.Wait(10000)) throw new TimeoutException("the client kept the connection open");
            lock (received) return received.ToArray();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

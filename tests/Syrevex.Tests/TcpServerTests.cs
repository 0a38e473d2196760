/*
 * Runs TcpServer on a loopback port with small service providers and drives it with real TcpClient
 * connections. EchoProvider greets each client and echoes what it reads. EndingProvider greets
 * each client, ends the connection on its first data and counts drop callbacks. The tests check
 * the connection count as clients come and go, and that both a provider end and Stop bring the
 * count to zero. They also check that a server with no connection slots answers with a busy
 * message and keeps answering, and that a second server cannot start on the same port. The count
 * falls asynchronously, so the tests poll it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Syrevex.Utilities;
using Xunit;

namespace Syrevex.Tests
{
    public class TcpServerTests
    {
        // Sends back what it reads, after greeting each client.
        public class EchoProvider : TcpServiceProvider
        {
            /// <summary>
            /// Each clone is a fresh instance with no shared state.
            /// </summary>
            public override object Clone() { return new EchoProvider(); }

            public override void OnAcceptConnection(TcpConnectionState state)
            {
                state.Write(Encoding.ASCII.GetBytes("hi "), 0, 3);
            }

            public override void OnReceiveData(TcpConnectionState state)
            {
                byte[] buffer = new byte[256];
                // Writes back exactly the bytes this Read returned, up to 256 per call.
                state.Write(buffer, 0, state.Read(buffer, 0, buffer.Length));
            }

            public override void OnDropConnection(TcpConnectionState state) { }
        }

        // Greets each client, then ends the connection on its first data; counts the drops it is told of.
        public class EndingProvider : TcpServiceProvider
        {
            /// <summary>
            /// Static, so every clone adds to one counter shared by the whole test process.
            /// </summary>
            public static int Drops;
            public override object Clone() { return new EndingProvider(); }
            public override void OnAcceptConnection(TcpConnectionState state) { state.Write(new byte[1], 0, 1); }
            public override void OnReceiveData(TcpConnectionState state) { state.EndConnection(); }
            public override void OnDropConnection(TcpConnectionState state) { Interlocked.Increment(ref Drops); }
        }

        private static string ReadText(NetworkStream stream, int length)
        {
            byte[] buffer = new byte[length];
            int count = 0, read;
            while (count < length && (read = stream.Read(buffer, count, length - count)) > 0) count += read;
            return Encoding.ASCII.GetString(buffer, 0, count);
        }

        [Fact]
        public void ServesClientsOnLoopback()
        {
            int port = UpdateServerFixture.FreePort();
            TcpServer server = new TcpServer(new EchoProvider(), IPAddress.Loopback, port);
            Assert.True(server.Start());
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    Assert.Equal("hi ", ReadText(stream, 3));
                    stream.Write(Encoding.ASCII.GetBytes("ping"), 0, 4);
                    Assert.Equal("ping", ReadText(stream, 4));
                    // The echo has come back, so the connection is counted while the client is
                    // still open.
                    Assert.Equal(1, server.CurrentConnections);
                }
                // The server learns of the close asynchronously, so the count is polled for up to
                // 200 × 50 ms = 10 s.
                for (int i = 0; i < 200 && server.CurrentConnections > 0; i++) Thread.Sleep(50);
                Assert.Equal(0, server.CurrentConnections);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ProviderEndAndStopDropConnectionsAndTheProcessGoesOn()
        {
            int port = UpdateServerFixture.FreePort();
            TcpServer server = new TcpServer(new EndingProvider(), IPAddress.Loopback, port);
            Assert.True(server.Start());
            using (TcpClient ended = new TcpClient(), kept = new TcpClient())
            {
                ended.Connect(IPAddress.Loopback, port);
                NetworkStream stream = ended.GetStream();
                stream.ReadTimeout = 10000;
                // The single byte is the greeting; the byte written next makes the provider end
                // the connection, seen as Read returning 0.
                Assert.Equal(1, stream.Read(new byte[2], 0, 2));
                stream.Write(new byte[1], 0, 1);
                Assert.Equal(0, stream.Read(new byte[2], 0, 2));
                for (int i = 0; i < 200 && server.CurrentConnections > 0; i++) Thread.Sleep(50);
                Assert.Equal(0, server.CurrentConnections);

                kept.Connect(IPAddress.Loopback, port);
                kept.GetStream().ReadTimeout = 10000;
                Assert.Equal(1, kept.GetStream().Read(new byte[2], 0, 2));
                // The pause lets the kept connection settle on the server before Stop drops it.
                Thread.Sleep(200);
                server.Stop();
                // After Stop no connection is counted, without any polling.
                Assert.Equal(0, server.CurrentConnections);
                Assert.Equal(1, EndingProvider.Drops);
                // The receive callbacks that closing the sockets completes run meanwhile.
                Thread.Sleep(500);
            }
        }

        [Fact]
        public void RefusesBusyServerAndTakenPort()
        {
            int port = UpdateServerFixture.FreePort();
            TcpServer server = new TcpServer(new EchoProvider(), IPAddress.Loopback, port);
            // With no connection slots every client is refused, which the count of 0 at the end
            // confirms.
            server.MaxConnections = 0;
            Assert.True(server.Start());
            try
            {
                // A second server on the taken port reports failure from Start.
                Assert.False(new TcpServer(new EchoProvider(), IPAddress.Loopback, port).Start());
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    // The refused client gets the 18 characters of the busy message and then end
                    // of stream, which ends ReadText long before 100 bytes.
                    Assert.Equal("SE001: Server busy", ReadText(stream, 100));
                }
                // A refused client that has hung up before the server answers it: the server goes on.
                lock (server)
                {
                    TcpClient gone = new TcpClient();
                    gone.Connect(IPAddress.Loopback, port);
                    // Linger on with a zero timeout makes Close reset the connection instead of
                    // closing it gracefully.
                    gone.LingerState = new LingerOption(true, 0);
                    gone.Close();
                    Thread.Sleep(300);
                }
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    client.GetStream().ReadTimeout = 10000;
                    // A later client still gets the busy answer, so the reset connection did not
                    // stop the server from answering.
                    Assert.Equal("SE001: Server busy", ReadText(client.GetStream(), 100));
                }
                Assert.Equal(0, server.CurrentConnections);
            }
            finally
            {
                // Stop runs even when an assertion fails, which frees the port.
                server.Stop();
            }
        }
    }
}

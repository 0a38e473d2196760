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
            public override object Clone() { return new EchoProvider(); }

            public override void OnAcceptConnection(TcpConnectionState state)
            {
                state.Write(Encoding.ASCII.GetBytes("hi "), 0, 3);
            }

            public override void OnReceiveData(TcpConnectionState state)
            {
                byte[] buffer = new byte[256];
                state.Write(buffer, 0, state.Read(buffer, 0, buffer.Length));
            }

            public override void OnDropConnection(TcpConnectionState state) { }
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
                    Assert.Equal(1, server.CurrentConnections);
                }
                for (int i = 0; i < 200 && server.CurrentConnections > 0; i++) Thread.Sleep(50);
                Assert.Equal(0, server.CurrentConnections);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void RefusesBusyServerAndTakenPort()
        {
            int port = UpdateServerFixture.FreePort();
            TcpServer server = new TcpServer(new EchoProvider(), IPAddress.Loopback, port);
            server.MaxConnections = 0;
            Assert.True(server.Start());
            try
            {
                Assert.False(new TcpServer(new EchoProvider(), IPAddress.Loopback, port).Start());
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    Assert.Equal("SE001: Server busy", ReadText(stream, 100));
                }
                Assert.Equal(0, server.CurrentConnections);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}

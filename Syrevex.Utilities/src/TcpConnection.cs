/*
 * Runs a TCP server that accepts clients asynchronously and gives each one its own service
 * provider, made by cloning the provider handed to the server. Each accepted client is wrapped in
 * a connection state that carries the client, the owning server, the provider and a small buffer.
 * That state is queued to the thread pool for the provider's accept hook. After that, a zero-byte
 * receive serves as a readiness signal: when it completes, the provider's receive hook reads the
 * real data through the state's Read. The server's monitor guards the listener and the connection
 * list, and dropping a connection closes it and removes it from that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Syrevex.Utilities
{
    /// <summary>
    /// Per-connection state passed to every provider hook. Its Read and Write wrap the socket and
    /// turn errors into return values.
    /// </summary>
    public class TcpConnectionState
    {
        private TcpClient _Connection;
        private TcpServiceProvider _Provider;
        private TcpServer _Server;
        /// <summary>
        /// Buffer handed to the zero-byte BeginReceive calls. The server allocates four bytes, but
        /// those calls receive nothing into it.
        /// </summary>
        private byte[] _Buffer;

        public TcpClient Connection
        {
            get { return _Connection; }
            private set { _Connection = value; }
        }
        public Socket Client { get { return Connection.Client; } }
        public TcpServer Server
        {
            get { return _Server; }
            private set { _Server = value; }
        }
        public TcpServiceProvider Provider
        {
            get { return _Provider; }
            private set { _Provider = value; }
        }
        public byte[] Buffer
        {
            get { return _Buffer; }
            private set { _Buffer = value; }
        }
        /// <summary>
        /// Bytes the socket has already received that are waiting to be read.
        /// </summary>
        public int AvailableData
        {
            get
            {
                return _Connection.Available;
            }
        }
        /// <summary>
        /// Checks Client for null before asking whether the connection is still up.
        /// </summary>
        public bool Connected
        {
            get { return _Connection.Client != null && _Connection.Connected; }
        }
        public TcpConnectionState(TcpClient Connection, TcpServer Server, TcpServiceProvider Provider, byte[] Buffer)
        {
            this.Connection = Connection;
            this.Server = Server;
            this.Provider = Provider;
            this.Buffer = Buffer;
        }


        /// <summary>
        /// Returns 0 both when nothing is waiting and when the receive throws, so a 0 result does
        /// not tell the caller that the peer has closed. Checking Available first keeps Receive
        /// from blocking when no data is queued.
        /// </summary>
        public int Read(byte[] Buffer, int Offset, int Count)
        {
            try
            {
                if (Connection.Available > 0)
                {
                    return Client.Receive(Buffer, Offset, Count, SocketFlags.None);
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reports a send error as false instead of throwing.
        /// </summary>
        public bool Write(byte[] Buffer, int Offset, int Count)
        {
            try
            {
                Client.Send(Buffer, Offset, Count, SocketFlags.None);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shuts the socket down only while it is still connected, then always asks the server to
        /// drop the state, which closes it and removes it from the server's list.
        /// </summary>
        public void EndConnection()
        {
            if (Connection != null && Connected)
            {
                Client.Shutdown(SocketShutdown.Both);
                Connection.Close();
            }
            Server.DropConnection(this);
        }
    }

    public class TcpServer
    {
        /// <summary>
        /// Connection states currently open. Every add, remove and count happens under lock(this).
        /// </summary>
        private ArrayList _Connections;
        private int _Port;
        private TcpListener _Listener;
        private TcpServiceProvider _Provider;

        /// <summary>
        /// Limit checked when a client arrives: with 100 connections open, the 101st client is sent
        /// the busy message and closed.
        /// </summary>
        private int _MaxConnections = 100;
        public int MaxConnections
        {
            get { return _MaxConnections; }
            set { _MaxConnections = value; }
        }
        public int CurrentConnections
        {
            get { lock (this) { return _Connections.Count; } }
        }

        /// <summary>
        /// These delegates are created once in the constructor and reused for every accept and
        /// receive.
        /// </summary>
        private AsyncCallback _ConnectionReady;
        private WaitCallback _AcceptConnection;
        private AsyncCallback _ReceivedDataReady;

        public TcpServer(TcpServiceProvider Provider, IPAddress Address, int Port)
        {
            this._Provider = Provider;
            this._Port = Port;
            _Listener = new TcpListener(Address, Port);
            _Connections = new ArrayList();
            _ConnectionReady = new AsyncCallback(OnConnectionReady);
            _AcceptConnection = new WaitCallback(OnAcceptConnection);
            _ReceivedDataReady = new AsyncCallback(OnReceivedDataReady);
        }

        #region Networking

        /// <summary>
        /// Accept callback: it completes one accept, admits or refuses the client, then starts the
        /// next accept, so while the server runs only one accept is pending at a time.
        /// </summary>
        private void OnConnectionReady(IAsyncResult ar)
        {
            lock (this)
            {
                // Stop sets the listener to null, so a callback that completes after Stop does
                // nothing.
                if (_Listener == null) return;

                TcpClient client;
                try
                {
                    client = _Listener.EndAcceptTcpClient(ar);
                }
                catch (SocketException)
                {
                    // The client dropped before its accept completed: wait for the next one.
                    _Listener.BeginAcceptTcpClient(_ConnectionReady, null);
                    return;
                }
                if (_Connections.Count >= _MaxConnections)
                {
                    String busy = "SE001: Server busy";
                    try
                    {
                        client.Client.Send(System.Text.Encoding.UTF8.GetBytes(busy), 0, busy.Length, SocketFlags.None);
                        client.Client.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException)
                    {
                        // The refused client has gone already.
                    }
                    client.Close();
                }
                else
                {
                    // Each connection gets its own provider from Clone and a four-byte buffer. The
                    // accept hook runs on the thread pool, so this callback, which still holds the
                    // lock, returns quickly.
                    TcpConnectionState state = new TcpConnectionState(client, this, (TcpServiceProvider)_Provider.Clone(), new byte[4]);
                    _Connections.Add(state);
                    System.Threading.ThreadPool.QueueUserWorkItem(_AcceptConnection, state);
                }
                _Listener.BeginAcceptTcpClient(_ConnectionReady, null);
            }
        }

        /// <summary>
        /// Exceptions from the provider's accept hook are swallowed so they do not escape on the
        /// thread-pool thread. The receive loop starts only if the hook left the client connected.
        /// </summary>
        private void OnAcceptConnection(object Parameter)
        {
            TcpConnectionState state = Parameter as TcpConnectionState;

            try
            {
                state.Provider.OnAcceptConnection(state);
            }
            catch
            { }
            if (state.Connected)
            {
                // A zero-byte receive completes when data arrives or the peer closes, without
                // taking any bytes, which leaves all the data for the provider.
                state.Client.BeginReceive(state.Buffer, 0, 0, SocketFlags.None, _ReceivedDataReady, state);
            }
        }

        private void OnReceivedDataReady(IAsyncResult Result)
        {
            TcpConnectionState state = Result.AsyncState as TcpConnectionState;
            // Under the lock, so that Stop cannot close the client between a check and its use.
            lock (this)
            {
                if (!state.Connected)
                {
                    //We've disconnected.
                    DropConnection(state);
                    return;
                }
                else if (state.Connection.Available == 0)
                {
                    // A zero-byte receive that completes with nothing available is treated as the
                    // peer having closed.
                    DropConnection(state);
                    return;
                }

                // Ends the zero-byte receive. No data was taken, so the provider reads all of it
                // through the state.
                state.Client.EndReceive(Result);
            }

            try
            {
                // Runs outside the lock, so a slow provider does not hold up accepts or other
                // connections.
                state.Provider.OnReceiveData(state);
            }
            catch
            { }
            // Re-arms the readiness receive, which keeps the loop going until the client
            // disconnects.
            if (state.Connected)
            {
                state.Client.BeginReceive(state.Buffer, 0, 0, SocketFlags.None, _ReceivedDataReady, state);
            }
        }

        /// <summary>
        /// Callers already hold the server lock.
        /// </summary>
        private void RemoveConnection(TcpConnectionState State)
        {
            if (_Connections.Contains(State))
            {
                _Connections.Remove(State);
            }
        }

        /// <summary>
        /// Called from the receive callback, EndConnection and Stop. The monitor is reentrant, so
        /// calls from code that already holds the lock do not deadlock.
        /// </summary>
        internal void DropConnection(TcpConnectionState State)
        {
            lock (this)
            {
                if (State.Connected)
                {
                    State.Client.Shutdown(SocketShutdown.Both);
                }
                State.Connection.Close();

                RemoveConnection(State);
            }
        }

        /// <summary>
        /// Any failure to start the listener, such as the port already being in use, is reported as
        /// false.
        /// </summary>
        public bool Start()
        {
            try
            {
                _Listener.Start();
                _Listener.BeginAcceptTcpClient(_ConnectionReady, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Notifies each provider before dropping its connection, then clears the list.
        /// </summary>
        public void Stop()
        {
            lock (this)
            {
                _Listener.Stop();
                _Listener = null;
                // Iterates over a copy because DropConnection removes states from the list during
                // the loop.
                foreach (TcpConnectionState state in _Connections.ToArray())
                {
                    try
                    {
                        state.Provider.OnDropConnection(state);
                    }
                    catch
                    { }
                    DropConnection(state);
                }
                _Connections.Clear();
            }
        }

        #endregion
    }

    #region State

    public abstract class TcpServiceProvider : ICloneable
    {
        public abstract void OnAcceptConnection(TcpConnectionState state);
        public abstract void OnReceiveData(TcpConnectionState state);
        public abstract void OnDropConnection(TcpConnectionState state);

        public virtual object Clone()
        {
            return null;
        }
    }

    #endregion
}

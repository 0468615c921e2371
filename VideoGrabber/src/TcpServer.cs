using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VideoGrabber
{
    /// <summary>
    /// Listens on a TCP port for one client at a time; a client that connects while another is
    /// served is closed. OnConnection and OnLostConnection are raised on the thread that called
    /// Listen. What the client sends is read line by line (UTF-8) until it leaves.
    /// </summary>
    public abstract class TcpServer
    {
        private TcpListener m_listener;
        private TcpClient m_client;
        private SynchronizationContext m_context;
        private int m_iListeningPort;

        public event EventHandler<EventArgs> OnConnection;
        public event EventHandler<EventArgs> OnLostConnection;

        public int _ListeningPort
        {
            get { return m_iListeningPort; }
            set { m_iListeningPort = value; }
        }

        public bool _Listening
        {
            get { return m_listener != null; }
            set
            {
                // Only stopping is done here; Listen starts listening.
                if (!value && m_listener != null)
                {
                    m_listener.Stop();
                    m_listener = null;
                }
            }
        }

        public void Listen()
        {
            m_context = SynchronizationContext.Current ?? new SynchronizationContext();
            TcpListener listener = new TcpListener(IPAddress.Any, m_iListeningPort);
            listener.Start();
            m_listener = listener;
            listener.BeginAcceptTcpClient(Accepted, listener);
        }

        private void Accepted(IAsyncResult ar)
        {
            TcpListener listener = (TcpListener)ar.AsyncState;
            try
            {
                TcpClient client = listener.EndAcceptTcpClient(ar);
                if (Interlocked.CompareExchange(ref m_client, client, null) == null)
                {
                    Connected();
                    Raise(OnConnection);
                    new Thread(() => Read(client)) { IsBackground = true }.Start();
                }
                else
                {
                    client.Close();
                }
                listener.BeginAcceptTcpClient(Accepted, listener);
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Read(TcpClient client)
        {
            try
            {
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                string strLine;
                while ((strLine = reader.ReadLine()) != null)
                {
                    Received(strLine);
                }
            }
            catch (Exception)
            {
            }
            Lost(client);
        }

        /// <summary>
        /// Closes the client's connection, if there is one.
        /// </summary>
        public void CloseConnection(object sender)
        {
            TcpClient client = m_client;
            if (client != null)
            {
                Lost(client);
            }
        }

        protected TcpClient _Client
        {
            get { return m_client; }
        }

        /// <summary>
        /// Ends the connection of the client; the event is raised once a connection.
        /// </summary>
        protected void Lost(TcpClient client)
        {
            if (Interlocked.CompareExchange(ref m_client, null, client) == client)
            {
                client.Close();
                Raise(OnLostConnection);
            }
        }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                m_context.Post(state => handler(this, EventArgs.Empty), null);
            }
        }

        protected virtual void Connected()
        {
        }

        protected virtual void Received(string strLine)
        {
        }
    }
}

// Stand-in for WXJ.SocketFramework (SuperSocket under its other name), which no registry serves:
// a TCP server that cuts what each connection receives into requests with the server's receive
// filter and hands each request to the command whose Name equals its Key.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using log4net;
using WXJ.SocketFramework.SocketBase.Command;
using WXJ.SocketFramework.SocketBase.Protocol;

namespace WXJ.SocketFramework.SocketBase
{
    public enum CloseReason
    {
        ServerClosing,
        ClientClosing,
        ProtocolError,
        ApplicationError,
        SocketError,
        TimeOut
    }

    public class ServerConfig
    {
        public string Name { get; set; }
        public int Port { get; set; }
        public int MaxConnectionNumber { get; set; }
        public int ReceiveBufferSize { get; set; }
        public int SendBufferSize { get; set; }
        public bool ClearIdleSession { get; set; }
        /// <summary>
        /// Seconds: every interval the sessions that received nothing for as long are closed
        /// </summary>
        public int ClearIdleSessionInterval { get; set; }
    }

    /// <summary>
    /// There is no Stop here, unlike SuperSocket's server, so once Start succeeds this code never
    /// closes the listener or its accept thread.
    /// </summary>
    public interface IAppServer
    {
        void Setup(ServerConfig config);
        void LoadCommands(Assembly commandAssembly);
        bool Start();
    }

    public abstract class AppServer<TAppSession, TRequestInfo> : IAppServer
        where TAppSession : AppSession<TAppSession, TRequestInfo>, new()
        where TRequestInfo : IRequestInfo
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IReceiveFilterFactory<TRequestInfo> m_ReceiveFilterFactory;
        private readonly Dictionary<string, CommandBase<TAppSession, TRequestInfo>> m_Commands = new Dictionary<string, CommandBase<TAppSession, TRequestInfo>>();
        private readonly ConcurrentDictionary<string, TAppSession> m_Sessions = new ConcurrentDictionary<string, TAppSession>();
        private TcpListener m_Listener;
        private Timer m_ClearIdleSessionTimer;

        protected AppServer(IReceiveFilterFactory<TRequestInfo> receiveFilterFactory)
        {
            m_ReceiveFilterFactory = receiveFilterFactory;
        }

        public ServerConfig Config { get; private set; }

        public void Setup(ServerConfig config)
        {
            Config = config;
        }

        /// <summary>
        /// Takes every command of this server's session type from the assembly
        /// </summary>
        public void LoadCommands(Assembly commandAssembly)
        {
            foreach (Type type in commandAssembly.GetTypes())
            {
                if (!type.IsAbstract && typeof(CommandBase<TAppSession, TRequestInfo>).IsAssignableFrom(type))
                {
                    var command = (CommandBase<TAppSession, TRequestInfo>)Activator.CreateInstance(type);
                    m_Commands[command.Name] = command;
                }
            }
        }

        public bool Start()
        {
            try
            {
                m_Listener = new TcpListener(IPAddress.Any, Config.Port);
                m_Listener.Start();
            }
            catch (SocketException e)
            {
                log.Error(string.Format("{0} can't listen on port {1}: {2}", Config.Name, Config.Port, e.Message));
                return false;
            }

            new Thread(AcceptLoop) { IsBackground = true }.Start();

            if (Config.ClearIdleSession)
            {
                int interval = Config.ClearIdleSessionInterval * 1000;
                m_ClearIdleSessionTimer = new Timer(ClearIdleSessions, null, interval, interval);
            }
            log.Info(string.Format("{0} listens on port {1}", Config.Name, Config.Port));
            return true;
        }

        public IEnumerable<TAppSession> GetAllSessions()
        {
            return m_Sessions.Values;
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                if (m_Sessions.Count >= Config.MaxConnectionNumber)
                {
                    log.Warn(string.Format("{0} refuses a connection: {1} sessions already", Config.Name, m_Sessions.Count));
                    client.Close();
                    continue;
                }

                client.ReceiveBufferSize = Config.ReceiveBufferSize;
                client.SendBufferSize = Config.SendBufferSize;
                TAppSession session = new TAppSession();
                session.Initialize(this, client);
                m_Sessions[session.SessionID] = session;
                // One background thread per connection blocks on reads, unlike SuperSocket, which
                // receives asynchronously through SocketAsyncEventArgs; here the commands of one
                // session run one after another on that thread.
                new Thread(() => Receive(session, client)) { IsBackground = true }.Start();
            }
        }

        private void Receive(TAppSession session, TcpClient client)
        {
            IReceiveFilter<TRequestInfo> filter = m_ReceiveFilterFactory.CreateFilter();
            byte[] buffer = new byte[Config.ReceiveBufferSize];
            CloseReason reason = CloseReason.ClientClosing;
            try
            {
                session.StartSession();
                NetworkStream stream = client.GetStream();
                while (reason == CloseReason.ClientClosing)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        break;
                    session.LastActiveTime = DateTime.Now;

                    int offset = 0;
                    int length = read;
                    while (length > 0)
                    {
                        int left;
                        TRequestInfo requestInfo = filter.Filter(buffer, offset, length, true, out left);
                        if (filter.State == FilterState.Error)
                        {
                            reason = CloseReason.ProtocolError;
                            break;
                        }
                        if (requestInfo != null)
                            ExecuteCommand(session, requestInfo);
                        offset += length - left;
                        length = left;
                    }
                }
            }
            catch (IOException)
            {
                reason = CloseReason.SocketError;
            }
            catch (ObjectDisposedException)
            {
                reason = CloseReason.ServerClosing;
            }
            session.Close(reason);
        }

        private void ExecuteCommand(TAppSession session, TRequestInfo requestInfo)
        {
            CommandBase<TAppSession, TRequestInfo> command;
            try
            {
                if (m_Commands.TryGetValue(requestInfo.Key, out command))
                    command.ExecuteCommand(session, requestInfo);
                else
                    session.InvokeHandleUnknownRequest(requestInfo);
            }
            catch (Exception e)
            {
                session.InvokeHandleException(e);
            }
        }

        private void ClearIdleSessions(object state)
        {
            // The check interval doubles as the idle limit, unlike SuperSocket, which reads the
            // limit from a separate IdleSessionTimeOut setting.
            DateTime idleSince = DateTime.Now.AddSeconds(-Config.ClearIdleSessionInterval);
            foreach (TAppSession session in GetAllSessions())
            {
                if (session.LastActiveTime < idleSince)
                    session.Close(CloseReason.TimeOut);
            }
        }

        internal void RemoveSession(TAppSession session)
        {
            TAppSession removed;
            m_Sessions.TryRemove(session.SessionID, out removed);
        }
    }

    public abstract class AppSession<TAppSession, TRequestInfo>
        where TAppSession : AppSession<TAppSession, TRequestInfo>, new()
        where TRequestInfo : IRequestInfo
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private TcpClient m_Client;
        private int m_Closed;

        public AppServer<TAppSession, TRequestInfo> AppServer { get; private set; }

        public string SessionID { get; private set; }

        public DateTime LastActiveTime { get; internal set; }

        internal void Initialize(AppServer<TAppSession, TRequestInfo> appServer, TcpClient client)
        {
            AppServer = appServer;
            m_Client = client;
            SessionID = Guid.NewGuid().ToString();
            LastActiveTime = DateTime.Now;
        }

        internal void StartSession()
        {
            OnSessionStarted();
        }

        public void Send(string message)
        {
            byte[] data = Encoding.UTF8.GetBytes(message);
            Send(data, 0, data.Length);
        }

        public void Send(string message, params object[] paramValues)
        {
            Send(string.Format(message, paramValues));
        }

        public void Send(byte[] data, int offset, int length)
        {
            NetworkStream stream = m_Client.GetStream();
            lock (stream)
                stream.Write(data, offset, length);
        }

        public bool TrySend(string message)
        {
            try
            {
                Send(message);
                return true;
            }
            catch (Exception e)
            {
                log.Error(e.Message);
                return false;
            }
        }

        public void Close()
        {
            Close(CloseReason.ServerClosing);
        }

        internal void Close(CloseReason reason)
        {
            if (Interlocked.Exchange(ref m_Closed, 1) == 1)
                return;
            m_Client.Close();
            AppServer.RemoveSession((TAppSession)this);
            OnSessionClosed(reason);
        }

        internal void InvokeHandleUnknownRequest(TRequestInfo requestInfo)
        {
            HandleUnknownRequest(requestInfo);
        }

        internal void InvokeHandleException(Exception e)
        {
            HandleException(e);
        }

        protected virtual void OnSessionStarted()
        {
        }

        protected virtual void OnSessionClosed(CloseReason reason)
        {
        }

        protected virtual void HandleUnknownRequest(TRequestInfo requestInfo)
        {
            log.Warn("Unknown request: " + requestInfo.Key);
        }

        protected virtual void HandleException(Exception e)
        {
            log.Error(e.Message);
            Close(CloseReason.ApplicationError);
        }
    }
}

namespace WXJ.SocketFramework.SocketBase.Command
{
    public abstract class CommandBase<TAppSession, TRequestInfo> where TRequestInfo : IRequestInfo
    {
        public virtual string Name
        {
            get { return GetType().Name; }
        }

        public abstract void ExecuteCommand(TAppSession session, TRequestInfo requestInfo);
    }
}

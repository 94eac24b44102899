/*
 * Holds per-connection state for a device: the IMEI and product ID that command handlers fill in,
 * plus public P_ fields that keep their values for the life of the connection. When a session
 * starts, it greets the peer and closes any other session already holding the same IMEI. When it
 * closes, it drops that IMEI from the shared GlobalIMEI cache, so the next connection reloads it
 * from the database.
 */
using WXJ.SocketFramework.Common;
using WXJ.SocketFramework.SocketBase;
using WXJ.SocketFramework.SocketBase.Protocol;
using System;
using System.Collections.Generic;
using log4net;
using System.Reflection; 
using BELROVEL.DataAccess; 
using BELROVEL.Model;

namespace BELROVEL.GateWayServer
{
    public class ReceiveSession : AppSession<ReceiveSession, BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //链接IMEI
        private string imei;
        private int pid ;

        public int P_isEndPack = 1;
        public int P_Serial = 0;
        public string P_TagList = "";
        public string P_125kList = "";
        public string P_UHFList = "";
        public string P_M1List = "";
        public string P_TemperatureList = "";
        public string P_LockList = "";

        public string IMEI { get { return imei; } set { imei = value; } }

        public int PID { get { return pid; } set { pid = value; } }

        /// <summary>
        /// Hides the base property to return the server typed as ReceiveServer.
        /// </summary>
        public new ReceiveServer AppServer
        {
            get
            {
                return (ReceiveServer)base.AppServer;
            }
        }

        protected override void OnSessionStarted()
        {
            this.Send("Welcome to BELROVEL Gateway Server");

            log.Debug(string.Format("---------\r\nCreate New Session：{0}\r\n---------", this.SessionID));

            //检察链路中是否存在相同的IMEI
            foreach (ReceiveSession theSession in AppServer.GetAllSessions())
            {
                // Skipped whenever this session's IMEI is null or empty, and a session never
                // closes itself here.
                if (!string.IsNullOrEmpty(this.IMEI) && theSession.IMEI == this.IMEI && theSession.SessionID != this.SessionID)
                {
                    theSession.Close();
                }
            }
        }

        protected override void HandleUnknownRequest(BinaryRequestInfo requestInfo)
        {
            string error = string.Format("Unknown command: {0}", requestInfo.Key);
            this.Send(error);
        }

        protected override void HandleException(Exception e)
        {
            this.Send("Application error: {0}", e.Message);
        }

        protected override void OnSessionClosed(CloseReason reason)
        {
            if (!string.IsNullOrEmpty(this.IMEI))
            {
                try
                {
                    // Runs for every close reason, so a device that a command handler rejected
                    // after setting its IMEI also loses its cache entry.
                    GlobalIMEI.GLOBAL_ON_LINE_IMEI.Remove(this.IMEI);
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                }
            }
            base.OnSessionClosed(reason);
        }
    }
}

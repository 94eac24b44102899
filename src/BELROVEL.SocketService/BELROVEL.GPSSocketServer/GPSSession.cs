/*
 * Per-connection session holding device details, which removes its IMEI from the shared online
 * collection when the connection closes.
 */
using System;
using System.Collections.Generic;
using WXJ.SocketFramework.SocketBase;
using log4net;
using System.Reflection;
using WXJ.SocketFramework.SocketBase.Protocol;
using BELROVEL.Model;

using System.Diagnostics;

namespace BELROVEL.GPSSocketServer
{
    public class GPSSession : AppSession<GPSSession, BinaryRequestInfo>
    {

        private ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Hides the base property behind a cast, so callers reach GPSServer members directly.
        /// </summary>
        public new GPSServer AppServer
        {
            get
            {
                return (GPSServer)base.AppServer;
            }
        }

        /// <summary>
        /// Logs this IMEI and the shared online list, then removes the IMEI under the collection's
        /// SyncRoot lock. Errors there are only logged, so base.OnSessionClosed still runs.
        /// </summary>
        protected override void OnSessionClosed(CloseReason reason)
        {
            log.Info("------  " + this.IMEI);



            log.Debug("CLOSE ON_LINE_IMEI:-->" + GlobalVariables.GLOBAL_ON_LINE_IMEI.Count.ToString());
            foreach (string one in GlobalVariables.GLOBAL_ON_LINE_IMEI.Values)
                log.Debug("CLOSE ON_LINE_IMEI:--> " + one);

            if (!string.IsNullOrEmpty(this.IMEI))
            {
                try
                {
                    lock (GlobalVariables.GLOBAL_ON_LINE_IMEI.SyncRoot)
                        GlobalVariables.GLOBAL_ON_LINE_IMEI.Remove(this.IMEI);
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                }
            }

            base.OnSessionClosed(reason);
        }

        public string IMEI { get; set; }
        public int PID { get; set; }
        public int type_id { get; set; }
        public string product_model { get; set; }
    }
}

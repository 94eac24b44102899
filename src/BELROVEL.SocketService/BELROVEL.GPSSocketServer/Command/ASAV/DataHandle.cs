/*
 * Answers a device request with an upgrade reply chosen by the isUPG setting, then marks the
 * device's order as executed with the firmware-OK state.
 */
using System;
using WXJ.SocketFramework.SocketBase.Command;
using WXJ.SocketFramework.SocketBase.Protocol;
using log4net;
using System.Configuration;
using BELROVEL.GPSSocketServer.Common;

namespace BELROVEL.GPSSocketServer.Command.ASAV
{
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        private ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public override string Name
        {
            get { return "40-53-41-56"; } 
        }

        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                
                // Only the exact string "1" picks the first reply; a missing or other value falls
                // to the second.
                if("1"==ConfigurationManager.AppSettings["isUPG"])
                {
                    session.Send("@UPG,2,1#");
                }
                else
                {
                    session.Send("@UPG,1,0#");
                }
               
                // Runs after either reply, but is skipped if Send throws.
                DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_FW_OK);
            }
            catch(Exception err)
            {

                // The exception is logged, not rethrown.
                log.Error(err.Message);
            }
        }
    }
}

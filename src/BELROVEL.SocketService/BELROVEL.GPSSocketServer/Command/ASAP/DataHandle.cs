/*
 * Answers a binary request routed to this command with a fixed reply on the same session, then
 * marks the pending order for that session's IMEI as executed.
 */
using System;
using WXJ.SocketFramework.SocketBase;
using WXJ.SocketFramework.SocketBase.Command;
using BELROVEL.GPSSocketServer.Common;
using log4net;
using System.Reflection;
using BELROVEL.GPSSocketServer;
using WXJ.SocketFramework.SocketBase.Protocol;

namespace BELROVEL.GPSSocketServer.Command.ASAP
{
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public override string Name
        {
            get
            {
                return "40-53-41-50";
            }
        }

        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                // The reply goes out first, so if sending throws, the order status update below is
                // skipped.
                session.Send("@UPP,1,2#");

                DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_OK);

            }
            catch (Exception exception)
            {
                // Only the message is logged and the exception is not rethrown.
                log.Error(exception.Message);
            }
        }
    }
}

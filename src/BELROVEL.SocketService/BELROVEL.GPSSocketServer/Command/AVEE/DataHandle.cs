/*
 * Handles a device's version report by parsing its comma-separated body and comparing the reported
 * version with the OTA version for the session's product model. On a mismatch it tells the device
 * to update; on a match it sends a keep message, and either way it records the outcome against the
 * device's pending order.
 */
using System;
using System.Text;
using WXJ.SocketFramework.SocketBase.Command;
using WXJ.SocketFramework.SocketBase.Protocol;
using log4net;
using System.Reflection;
using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;

namespace BELROVEL.GPSSocketServer.Command.AVEE
{
    /// <summary>
    /// 数据处理
    /// </summary>
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region override

        /// <summary>
        /// 协议CMD名称
        /// </summary>
        public override string Name
        {
            get
            {
                return "40-56-45-45";
            }
        }


        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="session"></param>
        /// <param name="requestInfo"></param>
        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                // Trailing NUL padding is removed before splitting, so the last field carries no
                // padding.
                var arr = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length).Trim('\0').Split(',');
                tempdata temp = new tempdata();
                // The third field minus its final character becomes the IMEI, e.g. "ABC1" gives
                // "ABC"; an empty field or too few fields throws and is only logged.
                temp.imei = arr[2].Substring(0, arr[2].Length - 1);
                string Ver = arr[1];
                session.IMEI = temp.imei;
                // Sessions with no product model fall back to "AVL" for both version and package
                // lookups.
                var version = OTA.versionBin(String.IsNullOrEmpty(session.product_model) ? "AVL" : session.product_model);
                var package = OTA.packagenumberBin(String.IsNullOrEmpty(session.product_model) ? "AVL" : session.product_model);
                // Any difference, not only an older version, triggers the update reply.
                if (Ver != version)
                {
                    var cmd = String.Format("@VEP,{0},{1}#", version, package);
                    session.Send(cmd);
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_BIN_RUN);
                }
                else
                {
                    session.Send("@KPT#");
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_BIN_FAIL);
                }
            }
            catch (Exception e)
            {
                // Only the message is logged; no reply is sent and the order status stays
                // unchanged.
                log.Error(e.Message);
            }
        }



        #endregion
    }
}

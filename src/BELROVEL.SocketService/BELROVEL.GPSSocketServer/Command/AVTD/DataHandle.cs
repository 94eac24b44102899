/*
 * Answers a device's firmware-version report: the body is split on commas, the second field is the
 * reported version and the third, minus its last character, the IMEI. A filtered device without a
 * product model gets "@KPT#" at once; otherwise the reported version is compared with the OTA
 * version for the session's product model.
 */
using System;
using System.Text;
using WXJ.SocketFramework.SocketBase.Command;
using WXJ.SocketFramework.SocketBase.Protocol;
using log4net;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.Model;
namespace BELROVEL.GPSSocketServer.Command.AVTD
{
    /// <summary>
    ///  Module:检查固件版本
    ///  Meaning:@VER查询固件版本回复,@KPT#
    ///  Format:@VER,v11.22,3#
    /// </summary>
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {

        private ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        public override string Name
        {
            // Key the framework matches to route requests to this command.
            get { return "40-56-54-44"; }
        }

        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                string pkg = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length);
                // Strips NUL padding so it does not end up inside the last field.
                var str = pkg.Trim('\0');
                var strs = str.Split(',');


                var model = new tempdata();
                // A third field "12345#" gives IMEI "12345"; a missing or empty third field
                // throws, ending in the catch below.
                model.imei = strs[2].Substring(0, strs[2].Length - 1);


                var fw = strs[1];


                /*过滤设备*/
                if (IMEIFilter.GetIMEIContains(ref model))
                {
                    // This branch leaves session.IMEI unchanged, so the order update uses the IMEI
                    // the session already held.
                    if (string.IsNullOrEmpty(model.product_model))
                    {
                        session.Send("@KPT#");
                        DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_FW_FAIL);
                        return;
                    }
                    else
                    {
                        session.IMEI = model.imei;
                        session.product_model = model.product_model;
                    }
                }

                // Without a product model, "AVL" is used for both the version and the package
                // number lookups.
                string version = OTA.version(string.IsNullOrEmpty(session.product_model) ? "AVL" : session.product_model);
                string number = OTA.packagenumber(string.IsNullOrEmpty(session.product_model) ? "AVL" : session.product_model);

                //验证固件版本与升级版本
                if (fw != version)
                {
                    // A mismatch sends the target version and package number, e.g.
                    // "@VER,v11.22,3#", and marks the order as running.
                    string reply = string.Format("@VER,{0},{1}#", version, number);
                    session.Send(reply);
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_FW_RUN);
                }
                else
                {
                    session.Send("@KPT#");
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_FW_FAIL);
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged; the device gets no reply.
                log.Error(ex.Message);
            }
        }
    }
}

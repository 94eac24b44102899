/*
 * Answers an upgrade data-package request. It decodes the request body as text and takes a serial
 * code from its third comma-separated field. It asks OTA for package data for the session's
 * product model and sends the hex-decoded bytes back, or sends "@ERR,<serial>#" when no bytes
 * result.
 */
using log4net;
using System;
using System.Text;
using System.Reflection;
using WXJ.SocketFramework;
using WXJ.SocketFramework.SocketBase;
using WXJ.SocketFramework.SocketBase.Command;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.Common;
using BELROVEL.Model;
using WXJ.SocketFramework.SocketBase.Protocol;

namespace BELROVEL.GPSSocketServer.Command.AREQ
{
    /// <summary>
    /// 升级数据包请求
    /// </summary>
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 获取命令名称
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get { return "40-52-45-51"; }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="requestInfo">The request info.</param>
        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                // Encoding.Default uses the platform's default code page, and the trim strips NUL
                // padding from both ends.
                string sContent = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length).Trim(new char[] { '\0' });
                string[] sOTAData = sContent.Split(new char[] { ',' });
                // Drops the last character of the third field, for example "A17,B,SN42#" gives
                // "SN42". Fewer than three fields, or an empty third field, throws and lands in
                // the catch.
                string sSerialCode = sOTAData[2].Substring(0, sOTAData[2].Length - 1);
                // Sessions with no product model fall back to "AVL".
                string msg = OTA.PackageItemData(
                    string.IsNullOrEmpty(session.product_model) ? "AVL" : session.product_model
                    , sSerialCode);
                var msgByte = CRC.GetStringToHexByte(msg);

                if (msgByte.Length > 0)//读取到数据包
                {
                    session.Send(msgByte, 0, msgByte.Length);
                }
                else session.Send(string.Format("@ERR,{0}#", sSerialCode));
            }
            catch (Exception ex)
            {
                // Only the message is logged, so the device gets no reply on failure.
                log.Error(ex.Message);
            }
        }
    }
}

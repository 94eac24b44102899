/*
 * Handles the @VTD firmware version query, mirroring @VEE but using the firmware entry that
 * ResourceManager holds for the product type. After body parsing, the 15-digit IMEI check and the
 * IMEIFilter lookup, a reported version that differs from the stored firmware version is answered
 * with "@VER,<version>,<total packages>#". Apart from exceptions, every other outcome sends
 * "@KPT#" before a "@VTD ..." text. The connection is closed when the IMEI is malformed or cannot
 * be resolved, or on an exception.
 */
using WXJ.SocketFramework.SocketBase.Command;
using WXJ.SocketFramework.SocketBase.Protocol;
using System;
using System.Text;
using BELROVEL.Model;
using log4net;
using BELROVEL.DataAccess;
using System.Reflection;
using BELROVEL.OTA;
using System.Text.RegularExpressions;

namespace BELROVEL.GateWayServer.Command.OTA
{
    /// <summary>
    /// 终端平台版本信息请求
    /// </summary>
    public class AVTD : CommandBase<ReceiveSession, BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ResourceManager _OTAResourceManager = new ResourceManager();
        public override string Name
        {
            get { return "@VTD"; }
        }
        public override void ExecuteCommand(ReceiveSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                string body = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length);
                string content = body.Trim('\0');
                string[] list = content.Split(',');
                string AReqVersion = list[1];
                // The third field minus its last character is the IMEI, so a 16-character field
                // leaves 15 digits to check.
                string AReqIMEI = list[2].Substring(0, list[2].Length - 1);

                //检测IMEI合法性
                if (Regex.IsMatch(AReqIMEI, @"^\d{15}$"))
                {
                    session.IMEI = AReqIMEI;
                }
                else
                {
                    session.Send("@KPT#");
                    session.Send("@VTD NO PROTOCOL");
                    session.Close();
                    return;
                }

                #region #检查IMEI状态
                Product model = new Product();
                model.IMEI = session.IMEI;
                if (IMEIFilter.GetIMEIContains(ref model))
                {
                    if (string.IsNullOrEmpty(model.TypeName))
                    {
                        session.Send("@KPT#");
                        session.Send("@VTD NO MODEL");
                        session.Close();
                        return;
                    }
                }
                else
                {
                    session.Send("@KPT#");
                    session.Send("@VTD NO IMEI");
                    session.Close();
                    return;
                }
                #endregion

                //升级判断
                bool isExist = _OTAResourceManager.IsExistFirmware(model.TypeName);

                // When there is no firmware for the type, the device is told so and the connection
                // stays open.
                if (!isExist)
                {
                    session.Send("@KPT#");
                    session.Send("@VTD NO Firmware");
                    return;
                }

                // Ordinal string inequality: any difference, newer or older, sends the offer. E.g.
                // device "2.0" against stored "2.1" gets "@VER,2.1,<n>#".
                if (_OTAResourceManager.GetFirmwareVersion(model.TypeName)!=AReqVersion)
                {
                    session.Send(string.Format("@VER,{0},{1}#", _OTAResourceManager.GetFirmwareVersion(model.TypeName), _OTAResourceManager.GetFirmwareTotalPackage(model.TypeName)));
                }
                else
                {
                    session.Send("@KPT#");
                    session.Send("@VTD version of the same");
                }
            }
            catch (Exception ex)
            {
                // Logged with the request key and the hex body, then answered with an error and
                // closed.
                log.Error(ex.ToString() + "startMark:" + requestInfo.Key + "body:" + BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", ""));
                session.Send("@VTD Analyze Handle Error");
                session.Close();
            }
        }
    }
}

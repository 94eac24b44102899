/*
 * Handles the @SAP upgrade request. The comma-separated body yields an IMEI that must be exactly
 * 15 digits, and the IMEI is stored on the session and resolved through IMEIFilter. A known
 * product with a type name gets the confirmation "@UPP,1,1#". Each rejection replies with a "@SAP
 * ..." reason and closes the connection.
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
    /// 远程只能升级请求
    /// </summary>
    public class ASAP : CommandBase<ReceiveSession, BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ResourceManager _OTAResourceManager = new ResourceManager();
        public override string Name
        {
            get { return "@SAP"; }
        }
        public override void ExecuteCommand(ReceiveSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                // The bytes are decoded with the system default encoding, and NUL padding is
                // trimmed from both ends before splitting.
                string body = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length);
                string content = body.Trim('\0');
                string[] list = content.Split(',');
                string AReqType = list[1];
                // The last character of the third field is dropped, so a 16-character field leaves
                // 15 to test. Fewer than three fields, or an empty third field, throws and ends in
                // the catch below.
                string AReqIMEI = list[2].Substring(0, list[2].Length - 1);

                //检测IMEI合法性
                if (Regex.IsMatch(AReqIMEI, @"^\d{15}$"))
                {
                    // Set before the lookup, so a rejected device's IMEI still reaches
                    // OnSessionClosed.
                    session.IMEI = AReqIMEI;
                }
                else
                {
                    session.Send("@SAP NO PROTOCOL");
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
                        session.Send("@SAP NO MODEL");
                        session.Close();
                        return;
                    }
                }
                else
                {
                    session.Send("@SAP NO IMEI");
                    session.Close();
                    return;
                }
                #endregion

                //应该发送版本比较结果,但是为了加快设备升级所以会在VEE指令回复

                //给终端回复升级请求确认包
                session.Send("@UPP,1,1#");
            }
            catch (Exception ex)
            {
                // Logged with the request key and the body as hex before the error reply and the
                // close.
                log.Error(ex.ToString() + "startMark:" + requestInfo.Key + "body:" + BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", ""));
                session.Send("@SAP Analyze Handle Error");
                session.Close();
            }
        }
    }
}

/*
 * Handles the @SAV version-information request with the same parsing, 15-digit IMEI check and
 * IMEIFilter lookup as @SAP, closing the connection with a "@SAV ..." reason on any failure. A
 * known product then gets the acknowledgement "@UPG,0,1#". After that, the server checks whether
 * an upgrade configuration exists for the product's type name.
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
    public class ASAV : CommandBase<ReceiveSession, BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ResourceManager _OTAResourceManager = new ResourceManager();
        public override string Name
        {
            get { return "@SAV"; }
        }
        public override void ExecuteCommand(ReceiveSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                string body = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length);
                string content = body.Trim('\0');
                string[] list = content.Split(',');
                string AReqType = list[1];
                // Dropping the last character of the third field leaves the IMEI, e.g. 16
                // characters become 15; a short or empty field throws and is handled by the catch.
                string AReqIMEI = list[2].Substring(0, list[2].Length - 1);

                //检测IMEI合法性
                if (Regex.IsMatch(AReqIMEI, @"^\d{15}$"))
                {
                    session.IMEI = AReqIMEI;
                }
                else
                {
                    session.Send("@SAV NO PROTOCOL");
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
                        session.Send("@SAV NO MODEL");
                        session.Close();
                        return;
                    }
                }
                else
                {
                    session.Send("@SAV NO IMEI");
                    session.Close();
                    return;
                }
                #endregion

                //给终端回复版本信息请求确认包
                session.Send("@UPG,0,1#");
                //升级判断
                bool isExist = _OTAResourceManager.IsExistConfiguration(model.TypeName);
                // The acknowledgement has already been sent, so a missing configuration only adds
                // a "@SAV NO Configuration File" reply, and the connection stays open.
                if (!isExist)
                {
                    session.Send("@SAV NO Configuration File");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a malformed body, is logged with the request
                // key and the body as hex before the error reply and the close.
                log.Error(ex.ToString() + "startMark:" + requestInfo.Key + "body:" + BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", ""));
                session.Send("@SAV Analyze Handle Error");
                session.Close();
            }
        }
    }
}

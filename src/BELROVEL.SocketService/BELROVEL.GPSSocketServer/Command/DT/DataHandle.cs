/*
 * Processes a binary GPS data packet. It reads the device IMEI from the body, stamps the UTC
 * server time, and asks IMEIFilter whether the device is known, which also fills in its product
 * model. Known devices have their session IMEI set, and their data is parsed by a per-model
 * analyzer that is loaded by reflection when the tempdata event fires. Unknown IMEIs, or devices
 * with no model, get a text reply and the session is closed. After parsing, any queued downlink
 * command for the IMEI is sent and its status is recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WXJ.SocketFramework.SocketBase.Command;
using log4net;
using System.Reflection;
using WXJ.SocketFramework.SocketBase.Protocol;
using WXJ.SocketFramework.SocketBase;
using System.Data;
using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;

namespace BELROVEL.GPSSocketServer.Command.DT
{
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override string Name
        {
            get { return "24-54"; }
        }

        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                //UTC 服务器时间
                string strNowServerTime = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.FFF");
                //IMEI
                string strImei = Encoding.Default.GetString(requestInfo.Body, 4, 15).Trim('\0');

                // The IMEI is taken from 15 bytes at offset 4 of the body, with NUL padding
                // trimmed, and is carried with the time and raw body to the analyzer.
                tempdata _tempModel = new tempdata();
                _tempModel.server_time = strNowServerTime;
                _tempModel.imei = strImei;
                _tempModel.data_body = requestInfo.Body;

                // IMEIFilter receives the model by ref and can fill in product_model, so the check
                // below depends on this call.
                if (IMEIFilter.GetIMEIContains(ref _tempModel))
                {
                    if (string.IsNullOrEmpty(_tempModel.product_model))
                    {
                        session.Send("$$ NO MODEL");
                        session.Close();
                        return;
                    }

                    //更新状态
                    session.IMEI = _tempModel.imei;

                    //解析数据
                    _tempModel.EventTempData += model_EventTempData;
                    // ExecuteEvent raises EventTempData, so the handler must be subscribed before
                    // this call.
                    _tempModel.ExecuteEvent();
                }
                else
                {
                    session.Send("$$ NO IMEI");
                    session.Close();
                    return;
                }

                // Both reject branches return early, so only accepted devices reach the downlink
                // step.
                DownData(session, session.IMEI);
            }
            catch (Exception ex)
            {
                // The body is logged both as text and as hex so that unreadable binary data is
                // still recorded.
                log.Error("ERROR:" + Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length).Trim('\0') + " ---- " + BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", ""));
                log.Error(ex.Message);
            }
        }


        /// <summary>
        /// 解析
        /// </summary>
        public void model_EventTempData(tempdata _temp)
        {
            // For product_model "X1", this loads BELROVEL.X1.DT.dll and calls AnalyzeData on
            // BELROVEL.X1.DT.AnalyzeHandle, and any load or invoke failure is caught by
            // ExecuteCommand.
            string className = "BELROVEL." + _temp.product_model + ".DT.AnalyzeHandle";
            string dllfile = "BELROVEL." + _temp.product_model + ".DT.dll";
            Assembly assembly = Assembly.LoadFrom(dllfile);
            Type type = assembly.GetType(className);
            MethodInfo methodInfo = type.GetMethod("AnalyzeData");
            object obj = assembly.CreateInstance(className);
            methodInfo.Invoke(obj, new object[] { _temp });
        }


        private void DownData(GPSSession session, string imei)
        {
            if (GlobalVariables.GLOBAL_ON_LINE_DOWN.Contains(imei))
            {
                // On a failed send, the entry stays queued so it can be retried on the device's
                // next packet.
                if (session.TrySend(GlobalVariables.GLOBAL_ON_LINE_DOWN[imei].ToString()))
                {
                    lock (GlobalVariables.GLOBAL_ON_LINE_DOWN.SyncRoot)
                        GlobalVariables.GLOBAL_ON_LINE_DOWN.Remove(imei);
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_OK);
                }
                else
                {
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_FAIL);
                }
            }
        }
    }
}

/*
 * Handles one request from a GPS device. It decodes the body as text and takes an IMEI from the
 * first pipe-separated field. The IMEI is checked through IMEIFilter, and a product-model-specific
 * analyzer is then loaded by reflection and given the record. Unknown devices, and known ones with
 * no model, get a reply and are disconnected. Otherwise, any command queued for that IMEI in a
 * shared global table is sent, and its execution result is recorded.
 */
using log4net;

using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using WXJ.SocketFramework.SocketBase.Protocol;
using WXJ.SocketFramework.SocketBase.Command;

using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;


namespace BELROVEL.GPSSocketServer.Command.DD
{
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override string Name
        {
            get
            {
                return "24-24";
            }

        }

        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                #region 解析报文

                string server_time = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.FFF");

                // Uses the machine's default code page. Trim('\0') strips NUL padding from both
                // ends of the buffer.
                string message = Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length).Trim('\0');

                // 报文分隔符 | 的索引值
                int number = message.IndexOf('|');

                tempdata temp = new tempdata();

                temp.server_time = server_time;

                temp.message = message;

                // The IMEI is parsed only when '|' sits at index 0 to 25. Substring(4) drops the
                // first four characters. For example, "ABCD123456789012345|..." has '|' at 19, so
                // imei becomes "123456789012345". If the first field is shorter than four
                // characters, Substring throws, and the catch below logs it.
                if (number <= 25 && number != -1)
                {
                    string[] msg = message.Split('|');

                    temp.imei = msg[0].Substring(4);
                }

                #endregion

                
                #region 验证IMEI

                // temp is passed by ref, so the product_model checked next is whatever the filter
                // leaves on it.
                if (IMEIFilter.GetIMEIContains(ref temp))
                {
                    if (string.IsNullOrEmpty(temp.product_model))
                    {
                        session.Send("$$ NO MODEL");

                        session.Close();

                        log.Error(message);

                        return;
                    }

                    // Set before DownData, which reads session.IMEI to pick and mark the queued
                    // command.
                    session.IMEI = temp.imei;

                    // The handler is attached before ExecuteEvent so the event raised there can
                    // reach model_EventTempData.
                    temp.EventTempData += new TempDataHandler(model_EventTempData);

                    temp.ExecuteEvent();
                   
                }
                else
                {
                    session.Send("$$ NO IMEI");

                    session.Close();

                    log.Info(message);

                    return;
                }

                #endregion

                #region 下发命令

                DownData(session, session.IMEI);

                #endregion

            }
            catch (Exception ex)
            {
                // Logs the raw body twice, as decoded text and as hex without dashes.
                log.Error("ERROR:" + Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length).Trim('\0') + " ---- " + BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", ""));
                log.Error(ex.Message);
            }
        }

        public void model_EventTempData(tempdata _temp)
        {
            // For product_model "X1", this loads "BELROVEL.X1.DD.dll" from a relative path and
            // invokes AnalyzeData on a new BELROVEL.X1.DD.AnalyzeHandle with the tempdata.
            string className = "BELROVEL." + _temp.product_model + ".DD.AnalyzeHandle";
            string dllfile = "BELROVEL." + _temp.product_model + ".DD.dll";
            Assembly assembly = Assembly.LoadFrom(dllfile);
            Type type = assembly.GetType(className);
            MethodInfo methodInfo = type.GetMethod("AnalyzeData");

            object obj = assembly.CreateInstance(className);
            methodInfo.Invoke(obj, new object[] { _temp });
        }

        /// <summary>
        /// 下发命令
        /// </summary>
        /// <param name="session"></param>
        /// <param name="imei"></param>
        private void DownData(GPSSession session, string imei)
        {
            if (GlobalVariables.GLOBAL_ON_LINE_DOWN.Contains(imei))
            {

                // The entry is removed only after a successful send. A failed send leaves it
                // queued for the device's next message and records Exec_FAIL.
                if (session.TrySend(GlobalVariables.GLOBAL_ON_LINE_DOWN[imei].ToString()))
                {

                    // Only the removal is locked. The Contains check and the read above run
                    // outside the lock.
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

/*
 * Handles binary requests routed under the key "24-56" by reading a 15-character ASCII IMEI from
 * the request body and checking it through IMEIFilter, which fills in the product model on the
 * shared tempdata object. A known IMEI with a model is stored on the session, and the data is
 * passed to an analyzer loaded from a model-specific assembly. After that, any command queued for
 * the IMEI in GLOBAL_ON_LINE_DOWN is sent, and its result is recorded through DownCommand. Any
 * exception is caught and logged with the body shown as text and as hex.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.Reflection;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.Model;
using WXJ.SocketFramework.SocketBase.Command;
using WXJ.SocketFramework.SocketBase.Protocol;

namespace BELROVEL.GPSSocketServer.Command.DV
{
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {

        ///
        ///初始化命令,设置命令Key值
        ///
        public override string Name
        {
            // This string is the command key that requests are matched on.
            get { return "24-56"; }
        }


        ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {

                tempdata _temp = new tempdata();

                //数组赋值
                _temp.data_body = requestInfo.Body;

                //获取IMEI
                byte[] imei = new byte[15];
                // The IMEI occupies body bytes 2 to 16, so a body shorter than 17 bytes throws
                // here, and the catch block logs it.
                Array.Copy(requestInfo.Body, 2, imei, 0, imei.Length);
                _temp.imei = Encoding.ASCII.GetString(imei);

                //调试控制
                log.Info(string.Format("---------\r\n{0}\r\n---------", BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", "")));

                // The IMEI is passed by ref so the filter can fill in fields such as
                // product_model.
                if (IMEIFilter.GetIMEIContains(ref _temp))
                {
                    if (string.IsNullOrEmpty(_temp.product_model))
                    {
                        session.Send("$V NO MODEL");
                        // A missing model ends the connection, because no analyzer assembly name
                        // can be built without it.
                        session.Close();

                        return;
                    }

                    //记录IMEI
                    session.IMEI = _temp.imei;

                    //================================================================
                    //提交拦截事物
                    //================================================================
                    _temp.EventTempData += model_EventTempData;

                    //================================================================
                    //执行拦截事物
                    //================================================================
                    _temp.ExecuteEvent();
                }
                else
                {
                    // An unknown IMEI gets a reply, but the session is left open and no queued
                    // command is sent.
                    session.Send("$V NO IMEI");

                    return;
                }

                DownData(session, session.IMEI);

            }
            catch (Exception e)
            {
                log.Error("ERROR:" + Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length).Trim('\0') + " ---- " + BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", ""));

                log.Error(e.Message);
            }

        }

        public void model_EventTempData(tempdata _temp)
        {
            // For example, product_model "X" gives the type "BELROVEL.X.DV.AnalyzeHandle" in the
            // file "BELROVEL.X.DV.dll".
            string className = "BELROVEL." + _temp.product_model + ".DV.AnalyzeHandle";
            string dllfile = "BELROVEL." + _temp.product_model + ".DV.dll";

            Assembly assembly = Assembly.LoadFrom(dllfile);
            Type type = assembly.GetType(className);
            MethodInfo methodInfo = type.GetMethod("AnalyzeData");

            object obj = assembly.CreateInstance(className);
            methodInfo.Invoke(obj, new object[] { _temp });
        }


        /// <summary>
        /// 下行
        /// </summary>
        private void DownData(GPSSession session, string imei)
        {
            if (GlobalVariables.GLOBAL_ON_LINE_DOWN.Contains(imei))
            {
                // The entry is removed only after a successful send, so a failed command stays
                // queued and can be retried on a later request.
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

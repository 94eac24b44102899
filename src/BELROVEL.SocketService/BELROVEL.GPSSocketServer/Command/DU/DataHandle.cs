/*
 * Handles a binary request whose body carries a 15-character ASCII IMEI at byte offset 2. The
 * connection is rejected when the IMEI lookup returns false or leaves product_model empty.
 * Otherwise the IMEI is bound to the session and the request is handed to a model-specific
 * analyser through an event on the tempdata object. After that, any pending downlink text queued
 * for that IMEI in a shared table is sent and its outcome recorded.
 */
using System;
using System.Linq;
using System.Text;
using WXJ.SocketFramework.SocketBase.Command;
using WXJ.SocketFramework.SocketBase.Protocol;
using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;
using System.IO.Compression;
using System.Reflection;

namespace BELROVEL.GPSSocketServer.Command.DU
{
    public class DataHandle : CommandBase<GPSSession, BinaryRequestInfo>
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public override string Name
        {
            get
            {
                return "24-55";
            }
        }

        public override void ExecuteCommand(GPSSession session, BinaryRequestInfo requestInfo)
        {
            try
            {
                tempdata _temp = new tempdata();
                _temp.data_body = requestInfo.Body;
                byte[] imei = new byte[15];
                // Copies bytes 2 through 16, so a body shorter than 17 bytes throws here and ends
                // in the catch block.
                Array.Copy(requestInfo.Body, 2, imei, 0, imei.Length);
                _temp.imei = Encoding.ASCII.GetString(imei);
                if (IMEIFilter.GetIMEIContains(ref _temp))
                {
                    if (string.IsNullOrEmpty(_temp.product_model))
                    {
                        session.Send("$U NO MODEL");
                        session.Close();
                        return;
                    }
                    else
                    {
                        session.IMEI = _temp.imei;
                        _temp.EventTempData += new TempDataHandler(model_EventTempData);
                        _temp.ExecuteEvent();
                    }
                } else {
                    session.Send("$U NO IMEI");
                    session.Close();
                    return;
                }

                // Reached only after a successful lookup, because both rejection branches return
                // early.
                DownData(session, session.IMEI);
            }
            catch (Exception ex)
            {
                // Logs the body twice, as text with NUL characters trimmed from both ends and as
                // hex with the dashes removed.
                log.Error("ERROR:" + Encoding.Default.GetString(requestInfo.Body, 0, requestInfo.Body.Length).Trim('\0') + " ---- " + BitConverter.ToString(requestInfo.Body, 0, requestInfo.Body.Length).Replace("-", ""));
                log.Error(ex.Message);
            }
        }

        public void model_EventTempData(tempdata _temp)
        {
            // For product_model "X", this loads BELROVEL.X.DU.dll and invokes AnalyzeData on a new
            // BELROVEL.X.DU.AnalyzeHandle. If the type or method is missing, a null reference
            // exception is thrown to the caller.
            string className = "BELROVEL." + _temp.product_model + ".DU.AnalyzeHandle";
            string dllfile = "BELROVEL." + _temp.product_model + ".DU.dll";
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
                if (session.TrySend(GlobalVariables.GLOBAL_ON_LINE_DOWN[imei].ToString()))
                {
                    // The table is shared, so removal is locked on its SyncRoot.
                    lock (GlobalVariables.GLOBAL_ON_LINE_DOWN.SyncRoot)
                        GlobalVariables.GLOBAL_ON_LINE_DOWN.Remove(imei);
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_OK);
                }
                else
                {
                    // The entry is not removed on failure, so a later request from the same IMEI
                    // sends it again.
                    DownCommand.update_OrderExec_IsExec(session.IMEI, DownCommand.Exec_FAIL);
                }
            }
        }
    }
}

/*
 * Processes a parsed uplink frame: the session's IMEI is resolved through IMEIFilter, and an
 * unknown IMEI or a product with no type gets a "NO IMEI" or "NO MODEL" reply and the connection
 * is closed. Otherwise a per-model handler, loaded by name, receives the frame and the product.
 * After that, any command queued in GlobalIMEI for this IMEI is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELROVEL.Model;
using WXJ.SocketFramework.SocketBase;
using System.Reflection;
using log4net;
using BELROVEL.DataAccess;

namespace BELROVEL.GateWayServer
{
    public class DataAnalyzeEventHandle
    {

        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private data_Facade _DBService = new data_Facade();

        public void EventHandle(ReceiveSession session, StandardProtocol tempData)
        {
            try
            {
                Product model = new Product();
                model.IMEI = session.IMEI;
                if (IMEIFilter.GetIMEIContains(ref model))
                {
                    if (string.IsNullOrEmpty(model.TypeName))
                    {
                        session.Send(tempData.StartMark + " NO MODEL");
                        session.Close();
                        return;
                    }
                }
                else
                {
                    session.Send(tempData.StartMark + " NO IMEI");
                    session.Close();
                    return;
                }

                session.PID = model.PID;
                if (!string.IsNullOrEmpty(model.TypeName))
                {
                    // E.g. TypeName "X1" and DataProtocolType "GPS" load class
                    // BELROVEL.AnalyzeHandle.X1.GPS from BELROVEL.AnalyzeHandle.X1.dll, a relative
                    // path that LoadFrom resolves against the current directory.
                    string classStr = "BELROVEL.AnalyzeHandle." + model.TypeName + "." + tempData.DataProtocolType;
                    string assemblyStr = "BELROVEL.AnalyzeHandle." + model.TypeName + ".dll";
                    Assembly assembly = Assembly.LoadFrom(assemblyStr);
                    System.Type type = assembly.GetType(classStr);
                    // A missing class is only logged; the session stays open and DownCommand still
                    // runs.
                    if (type == null)
                    {
                        log.Error("No handler " + classStr);
                    }
                    else
                    {
                        MethodInfo method = type.GetMethod("AnalyzeData");
                        Object obj = assembly.CreateInstance(classStr);
                        // Handler exceptions arrive wrapped in TargetInvocationException and
                        // propagate to the caller.
                        method.Invoke(obj, new object[] { tempData, model });
                    }
                }

                DownCommand(session);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void DownCommand(ReceiveSession session)
        {
            string imei = session.IMEI;
            if (GlobalIMEI.GLOBAL_ON_LINE_DOWN.Contains(imei))
            {
                // The queued entry is removed only when TrySend succeeds, so a failed send keeps
                // it for the device's next frame.
                if (session.TrySend(GlobalIMEI.GLOBAL_ON_LINE_DOWN[imei].ToString()))
                {
                    lock (GlobalIMEI.GLOBAL_ON_LINE_DOWN.SyncRoot)
                        GlobalIMEI.GLOBAL_ON_LINE_DOWN.Remove(imei);
                }
            }
        }
    }
}

/*
 * Keeps a process-wide cache of known device IMEIs in GlobalVariables.GLOBAL_ON_LINE_IMEI and a
 * table of pending gateway commands in GLOBAL_ON_LINE_DOWN. GetIMEIContains fills a tempdata from
 * the cache and falls back to ResetIMEIHash on a miss. ResetIMEIHash loads the device through
 * data_Facade and caches it as a "PID|product_model|type_id" string. The instance methods
 * implement IDown, run as a service that allows concurrent calls, and hand back the shared
 * hashtables themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BELROVEL.Contracts;
using BELROVEL.DataAccess;
using System.Reflection;
using BELROVEL.Model;

namespace BELROVEL.GPSSocketServer.Common
{
    /// <summary>
    /// IMEI 过滤器
    /// 完成：查询数据库中是否有该设备，如果有添加到全局变量中
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class IMEIFilter : IDown
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 验证是否存在
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static bool GetIMEIContains(ref tempdata model)
        {
            // A cache miss goes to the database, so false means only that the device was not found
            // there either.
            if (GlobalVariables.GLOBAL_ON_LINE_IMEI.Contains(model.imei) == false)
            {
                return ResetIMEIHash(ref model);  //重新查询数据库
            }
            else
            {
                // Cached value is "PID|product_model|type_id", e.g. "0|X1|3" gives product_model
                // "X1" and type_id 3; the stored PID part is not read and PID is set to 0.
                string[] ss = GlobalVariables.GLOBAL_ON_LINE_IMEI[model.imei].ToString().Split(new char[] { '|' });
                model.product_model = ss[1];
                model.PID = 0;
                model.type_id = Convert.ToInt32(ss[2]);
                return true;
            }
        }

        //重新加载hash表
        public static bool ResetIMEIHash(ref tempdata model)
        {
            data_Facade bll = new data_Facade();
            //添加后会重新加载该IMEI
            tempdata imeiModel = bll.GetModel(model.imei);
            if (imeiModel != null)
            {
                model.PID = 0;
                model.product_model = imeiModel.product_model;
                model.type_id = imeiModel.type_id;
                // Builds the same pipe-separated layout that GetIMEIContains splits, so the field
                // order here and there must stay in step.
                string value = model.PID + "|" + model.product_model + "|" + model.type_id;
                // Locked on SyncRoot because service calls can run concurrently; update-or-add
                // avoids the duplicate-key exception Hashtable.Add throws when another call cached
                // the same IMEI first.
                lock (GlobalVariables.GLOBAL_ON_LINE_IMEI.SyncRoot)
                {
                    if (GlobalVariables.GLOBAL_ON_LINE_IMEI.Contains(model.imei))
                        GlobalVariables.GLOBAL_ON_LINE_IMEI[model.imei] = value;
                    else
                        GlobalVariables.GLOBAL_ON_LINE_IMEI.Add(model.imei, value);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// web服务
        /// </summary>
        /// <returns></returns>
        public Hashtable GetOnLineIMEI()
        {
            return GlobalVariables.GLOBAL_ON_LINE_IMEI;
        }

        /// <summary>
        /// 下发网关命令
        /// </summary>
        /// <param name="parm">IMEI 与下发的命令</param>
        /// <returns></returns>
        public Hashtable DownCommand(Dictionary<string, string> parm)
        {
            Hashtable result;

            try
            {
                // Each entry maps an IMEI to its command; a newer command for the same IMEI
                // replaces the pending one rather than queuing behind it.
                lock (GlobalVariables.GLOBAL_ON_LINE_DOWN.SyncRoot)
                {
                    foreach (var item in parm)
                    {
                        if (GlobalVariables.GLOBAL_ON_LINE_DOWN.Contains(item.Key))
                            GlobalVariables.GLOBAL_ON_LINE_DOWN[item.Key] = item.Value;
                        else
                            GlobalVariables.GLOBAL_ON_LINE_DOWN.Add(item.Key, item.Value);
                    }
                }

                // This is the live shared table, not a copy, so the caller sees commands for every
                // IMEI.
                result = GlobalVariables.GLOBAL_ON_LINE_DOWN;
            }
            catch
            {
                throw;
            }

            return result;
        }
    }
}

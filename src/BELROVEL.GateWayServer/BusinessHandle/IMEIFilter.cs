/*
 * Resolves a device IMEI to its product ID, type name and type ID, using the shared
 * GlobalIMEI.GLOBAL_ON_LINE_IMEI table as a cache in front of a database lookup. Cache values are
 * strings of the form "PID|TypeName|TypeID". ResetIMEIHash writes them and GetIMEIContains parses
 * them, so both must keep the same field order.
 */
using log4net;
using System;
using System.Collections;
using System.Linq;
using BELROVEL.Model;
using System.Reflection;
using BELROVEL.DataAccess;

namespace BELROVEL.GateWayServer
{
    /// <summary>
    /// GPRS连接过程中IMEI的过滤
    /// </summary>
    public class IMEIFilter
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        //判断 model.IMEI
        //存在则返回相关的model数据
        //不存在则数据库查找
        //存在则添加到GLOBAL_ON_LINE_IMEI并返回相关的model数据
        //不存在则返回false
        public static bool GetIMEIContains(ref Product model)
        {
            try
            {
                //检测IMEI是否存在内存中
                if (GlobalIMEI.GLOBAL_ON_LINE_IMEI.Contains(model.IMEI))
                {
                    // E.g. "12|X1|3" gives PID 12, TypeName "X1" and TypeID 3; a malformed value
                    // throws, is logged below and yields false.
                    string[] list = GlobalIMEI.GLOBAL_ON_LINE_IMEI[model.IMEI].ToString().Split('|');
                    model.TypeName = list[1];
                    model.PID = Convert.ToInt32(list[0]);
                    model.TypeID = Convert.ToInt32(list[2]);
                    return true;
                }
                //检测IMEI是否在数据库存在并更新内存中
                else
                {
                    return ResetIMEIHash(ref model);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return false;
        }

        public static bool ResetIMEIHash(ref Product model)
        {
            try
            {
                data_Facade _DBService = new data_Facade();
                // A null result means the IMEI is unknown, and false is returned without touching
                // the cache.
                Product result = _DBService.GetModel(model.IMEI, 0,""); 
                if (result != null)
                {
                    model.PID = result.PID;
                    model.TypeName = result.TypeName;
                    model.TypeID = result.TypeID;
                    // An empty type name is cached too, e.g. "12||3", so later lookups succeed
                    // with an empty TypeName and callers reply NO MODEL.
                    string resultStr = model.PID + "|" + model.TypeName + "|" + model.TypeID;
                    // Hashtable.Add throws on an existing key, so an entry that is already present
                    // is overwritten through the indexer instead.
                    if (GlobalIMEI.GLOBAL_ON_LINE_IMEI.Contains(model.IMEI))
                    {
                        GlobalIMEI.GLOBAL_ON_LINE_IMEI[model.IMEI] = resultStr;
                    }
                    else
                    {
                        GlobalIMEI.GLOBAL_ON_LINE_IMEI.Add(model.IMEI, resultStr);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns the live shared table itself, so changes made through it affect every session's
        /// lookups.
        /// </summary>
        public Hashtable GetOnLineIMEI()
        {
            return GlobalIMEI.GLOBAL_ON_LINE_IMEI;
        }
    }
}

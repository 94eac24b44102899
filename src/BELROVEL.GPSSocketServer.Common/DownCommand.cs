/*
 * Holds the numeric upgrade-state codes for a device and a static helper that stores one of those
 * codes for an IMEI through data_Facade.
 */
using BELROVEL.Contracts;
using BELROVEL.Model;
using BELROVEL.DataAccess;

namespace BELROVEL.GPSSocketServer.Common
{
    /// <summary>
    /// 升级状态服务
    /// </summary>
    public class DownCommand
    {
        public static int Exec_NO = 0;     //0 没有升级
        public static int Exec_FW_RUN = 1; //1 固件升级开始
        public static int Exec_FW_OK = 2;  //2 固件升级成功
        public static int Exec_BIN_RUN = 3; //3 BIN升级开始
        public static int Exec_BIN_OK = 4;  //4 BIN升级成功
        public static int Exec_OK = 5;    //5 升级已完成
        public static int Exec_FW_FAIL = 11; //固件升级失败
        public static int Exec_BIN_FAIL = 31; //BIN升级失败
        public static int Exec_FAIL = 40; //其它升级失败

        /// <summary>
        /// Creates a new data_Facade on every call and passes the IMEI and state straight through,
        /// so callers are expected to pass one of the Exec_ values above.
        /// </summary>
        public static void update_OrderExec_IsExec(string imei, int isexec)
        {
            data_Facade bll = new data_Facade();
            bll.update_OrderExec_IsExec(imei, isexec);
        }
    }
}

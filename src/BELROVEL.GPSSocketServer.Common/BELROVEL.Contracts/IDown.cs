using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELROVEL.Contracts
{
    /// <summary>
    /// 下发命令web服务
    /// </summary>
    [ServiceContract]
    public interface IDown
    {
        /// <summary>
        /// 在线设备
        /// </summary>
        [OperationContract]
        Hashtable GetOnLineIMEI();

        /// <summary>
        /// 下发网关命令
        /// </summary>
        [OperationContract]
        Hashtable DownCommand(Dictionary<string, string> parm);
    }
}

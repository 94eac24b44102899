using System;

namespace BELROVEL.Model
{
    /// <summary>
    /// tagdata 标签上传成功数据实体类
    /// </summary>
    public class tagdata
    {
        /// <summary>
        ///  上传的卡标签的ID
        /// </summary>
        public string tagid { get; set; }
        /// <summary>
        /// imei 卡准备上传的设备
        /// </summary>
        public string imei { get; set; }
        /// <summary>
        /// 收到卡标签时的纬度
        /// </summary>
        public decimal lat { get; set; }
        ///<summary>
        ///收到卡标签时的经度
        ///</summary>
        public decimal lng { get; set; }

        /// <summary>
        /// 终端收到卡标签时的RTC时间
        /// </summary>
        public DateTime RTC { get; set; }
        /// <summary>
        /// 服务器收到卡标签的时间
        /// </summary>
        public DateTime servertime { get; set; }
        /// <summary>
        /// Message 原始数据包
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 外部数据包
        /// </summary>
        public byte[] data_body { get; set; }
    }
}

using System;

namespace BELROVEL.Model
{
    /// <summary>
    /// schoolbus_normal 班车实时查询实体类
    /// </summary>
    public class schoolbus_normal
    {
        public int ID { get; set; }

        /// <summary>
        /// 产品编号
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// 终端类型
        /// </summary>
        public int TypeID { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public decimal Lat { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public decimal Lng { get; set; }

        /// <summary>
        /// 服务器收到数据包的时间
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// 终端的RTC时间
        /// </summary>
        public DateTime RTC { get; set; }

        /// <summary>
        /// 最后感应到的TAG ID
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// 在车内最后感应到的Tag
        /// </summary>
        public string TagInside { get; set; }

        /// <summary>
        /// 在车外最后感应到的Tag
        /// </summary>
        public string TagOutside { get; set; }

        /// <summary>
        /// IMEI 号码
        /// </summary>
        public string IMEI { get; set; }
        /// <summary>
        /// 外部数据包
        /// </summary>
        public byte[] data_body { get; set; }
    }
}

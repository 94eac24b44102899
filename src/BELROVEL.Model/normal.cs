using System;

namespace BELROVEL.Model
{
    /// <summary>
    /// normal 客户端实时查询实体类
    /// </summary>
    public class normal
    {

        /// <summary>
        /// PID
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// TypeID
        /// </summary>
        public int TypeID { get; set; }

        /// <summary>
        /// IMEI
        /// </summary>
        public string IMEI { get; set; }

        /// <summary>
        /// 报警信息
        /// </summary>
        public string Alram { get; set; }

        /// <summary>
        /// 定位状态
        /// </summary>
        public string GPRMCState { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public Decimal Lat { get; set; }
        /// <summary>
        /// 纬度方向
        /// </summary>
        public string NS { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public Decimal Lng { get; set; }

        /// <summary>
        /// 经度方向
        /// </summary>
        public string WE { get; set; }

        /// <summary>
        /// 速度
        /// </summary>
        public Decimal Speed { get; set; }

        /// <summary>
        /// 方向
        /// </summary>
        public Decimal Direction { get; set; }

        /// <summary>
        /// PDOP 信号强度
        /// </summary>
        public Decimal PDOP { get; set; }

        /// <summary>
        /// HDOP 定向几何衰减因子
        /// </summary>
        public Decimal HDOP { get; set; }

        /// <summary>
        /// VDOP 垂直几何衰减因子
        /// </summary>
        public Decimal VDOP { get; set; }

        /// <summary>
        /// RTC RTC
        /// </summary>
        public DateTime RTC { get; set; }

        /// <summary>
        /// VCS 状态序列字
        /// </summary>
        public string VCS { get; set; }

        /// <summary>
        /// VBV 电压
        /// </summary>
        public Decimal VBV { get; set; }

        /// <summary>
        /// VCV残压值
        /// </summary>
        public Decimal VCV { get; set; }

        /// <summary>
        /// ADA A/D入口A状态值
        /// </summary>
        public Decimal ADA { get; set; }

        /// <summary>
        /// ADB A/D入口B状态值
        /// </summary>
        public Decimal ADB { get; set; }

        /// <summary>
        /// LACCI 基站
        /// </summary>
        public string LACCI { get; set; }

        /// <summary>
        /// Temperature 温度
        /// </summary>
        public Decimal Temperature { get; set; }

        /// <summary>
        /// Mileage 里程数
        /// </summary>
        public Decimal Mileage { get; set; }

        /// <summary>
        /// Serial 卫星数
        /// </summary>
        public string Serial { get; set; }

        /// <summary>
        /// TrackerTime 定位时间
        /// </summary>
        public DateTime TrackerTime { get; set; }

        /// <summary>
        /// Server_Time 服务器时间
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// Status 发送状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Length 数据长度
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Message 原始数据包
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// RFID
        /// </summary>
        public string RFID { get; set; }

        /// <summary>
        /// 是否三色灯在线
        /// </summary>
        public int IsError { get; set; }

        /// <summary>
        /// 地理位置（非数据库字段）
        /// </summary>
        public string Address{get;set;}


        /// <summary>
        /// 传入IMEI(非数据库字段)
        /// </summary>
        public string C { get; set; }


        /// <summary>
        /// Returns a shallow copy. Every field is a value type (int, Decimal, DateTime) or an
        /// immutable string, so changing the copy never alters the original. A new array or object
        /// member would be shared between both.
        /// </summary>
        public Object Clone()
        {
            // Callers get Object and must cast back to normal.
            return this.MemberwiseClone();
        }
    }
}

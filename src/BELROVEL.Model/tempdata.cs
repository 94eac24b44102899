using System;

namespace BELROVEL.Model
{
    /// <summary>
    /// tempdata 临时GPRS表
    /// </summary>
    [Serializable]
    public class tempdata : ICloneable
    {
        /// <summary>
        /// PID
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// imei
        /// </summary>
        public string imei { get; set; }

        /// <summary>
        /// Server_Time
        /// </summary>
        public string server_time { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 产品型号
        /// </summary>
        public string product_model { get; set; }

        /// <summary>
        /// TypeID
        /// </summary>
        public int type_id { get; set; }

        /// <summary>
        /// 是否在线
        /// </summary>
        public bool isactive { get; set; }

        public int isoriginal { get; set; }

        /// <summary>
        /// 外部数据包
        /// </summary>
        public byte[] data_body { get; set; }

        public event TempDataHandler EventTempData;
        /// <summary>
        /// Invokes the handlers synchronously with this instance. Attach a handler first: with
        /// none, EventTempData is null and this call throws NullReferenceException.
        /// </summary>
        public void ExecuteEvent()
        {
            EventTempData(this);
        }
        /// <summary>
        /// Shallow copy: the clone shares the data_body array and starts with the same
        /// EventTempData subscribers.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

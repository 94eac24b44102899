/*
 * Holds one DollarDollar frame together with its decoded readings. Inheriting StandardProtocol
 * keeps the raw frame with the parsed data. The readings cover fix state and position, device and
 * server times, power and analog values, cell info, and extension data such as the RFID, UHF, M1,
 * tag, temperature and lock fields. A parser can build it from a StandardProtocol through the
 * copying constructor, which stamps the DollarDollar tag, and then fill the properties. The two
 * constructors leave different defaults: only the parameterless one sets isEndPack to 1.
 */
using System;

namespace BELROVEL.Model
{
    public class ProtocolBodyInfoByDollarDollar : StandardProtocol
    {
        #region 属性
        private int _PID;
        //产品配置
        public int PID
        {
            get { return _PID; }
            set { _PID = value; }
        }
        private int _TypeID;
        //产品类型
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
        private string _IMEI;
        //终端IMEI号
        public string IMEI
        {
            get { return _IMEI; }
            set { _IMEI = value; }
        }
        private string _Alram;
        //报警信息：⻓度为41字节，第 1 字节为相应 协议的报警信息字段长度L，后续L字节为报警信息字段
        public string Alram
        {
            get { return _Alram; }
            set { _Alram = value; }
        }
        private string _GPRMCState;
        //GPS状态：A 代表有效；V代表无效；特别说明：数据未保存
        public string GPRMCState
        {
            get { return _GPRMCState; }
            set { _GPRMCState = value; }
        }
        private int _SatelliteNumber;
        //定位卫星个数
        public int SatelliteNumber
        {
            get { return _SatelliteNumber; }
            set { _SatelliteNumber = value; }
        }
        /// <summary>
        /// Decimal stores a value with eight decimal places, such as 22.54312345, exactly, with no
        /// binary rounding. The hemisphere lives separately in NS, and nothing here applies a sign
        /// from it.
        /// </summary>
        private decimal _Lat;
        //纬度（纬度，单位：°，精确到小数点后 8 位）
        public decimal Lat
        {
            get { return _Lat; }
            set { _Lat = value; }
        }
        private string _NS;
        //南北纬指向,N为北纬 ；S为南纬
        public string NS
        {
            get { return _NS; }
            set { _NS = value; }
        }
        private decimal _Lng;
        //经度（经度，单位：°，精度到小数点后8位）
        public decimal Lng
        {
            get { return _Lng; }
            set { _Lng = value; }
        }
        /// <summary>
        /// Like NS, this is a free string, and nothing limits it to E or W.
        /// </summary>
        private string _WE;
        //东西经度指向，E为东经 ； W为西经
        public string WE
        {
            get { return _WE; }
            set { _WE = value; }
        }
        /// <summary>
        /// Decimal keeps the scale it was given, so a parsed 12.50 stays 12.50 rather than becoming
        /// 12.5.
        /// </summary>
        private decimal _Speed;
        //瞬时速度，单位：Km/h（km/h，保留两位小数）
        public decimal Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }
        private decimal _Direction;
        //方向（°：正北为 0 度，顺时针，精确到cm）
        public decimal Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
        private decimal _PDOP;
        //综合定位精度因子
        public decimal PDOP
        {
            get { return _PDOP; }
            set { _PDOP = value; }
        }
        private decimal _HDOP;
        //水平定位精度因子
        public decimal HDOP
        {
            get { return _HDOP; }
            set { _HDOP = value; }
        }
        private decimal _VDOP;
        //垂直定位精度因子
        public decimal VDOP
        {
            get { return _VDOP; }
            set { _VDOP = value; }
        }
        /// <summary>
        /// RTC, TrackerTime and ServerTime are non-nullable DateTime values. An unset one reads as
        /// DateTime.MinValue, which cannot be told apart from a real value of that instant.
        /// </summary>
        private DateTime _RTC;
        // GNSS 设备系统时间，GNSS 日期时间，
        public DateTime RTC
        {
            get { return _RTC; }
            set { _RTC = value; }
        }
        //VCS电池供电与串口供电正常标志
        //特别说明：协议规定：异常或进入省电时为 0
        //此属性保留0  1  
        private string _VCS;
        public string VCS
        {
            get { return _VCS; }
            set { _VCS = value; }
        }
        private decimal _VBV;
        //电池供电电压
        public decimal VBV
        {
            get { return _VBV; }
            set { _VBV = value; }
        }
        private decimal _VCV;
        //车辆供电电压
        public decimal VCV
        {
            get { return _VCV; }
            set { _VCV = value; }
        }
        private decimal _ADA;
        //模拟量通道 A
        public decimal ADA
        {
            get { return _ADA; }
            set { _ADA = value; }
        }
        private decimal _ADB;
        //模拟量通道B
        public decimal ADB
        {
            get { return _ADB; }
            set { _ADB = value; }
        }
        /// <summary>
        /// Kept as one string in the bracketed form. Nothing in this class splits out LAC, CI or
        /// IMEI, so readers must parse them.
        /// </summary>
        private string _LACCI;
        //基站局鉴定 格式{（LAC）（CI）}{[IMEI]}
        public string LACCI
        {
            get { return _LACCI; }
            set { _LACCI = value; }
        }
        private decimal _Temperature;
        //主机温度：GPS 天线前置时为：自动增益值（AGC）；
        public decimal Temperature
        {
            get { return _Temperature; }
            set { _Temperature = value; }
        }
        private decimal _Mileage;
        //总里程：单位：km
        public decimal Mileage
        {
            get { return _Mileage; }
            set { _Mileage = value; }
        }
        /// <summary>
        /// A string rather than a number keeps the fixed eight-character form. "00000000" would
        /// collapse to 0 as an int.
        /// </summary>
        private string _Serial;
        //数据包序列号：⻓度为 8 字节，采用定长流水号，从 00000000 开始；GPS 定位包并且定位状态为无效时恒 为 0；每次重新上电启动时序列号置 0。
        public string Serial
        {
            get { return _Serial; }
            set { _Serial = value; }
        }
        private DateTime _TrackerTime;
        //终端时间：设备定位的系统UTC时间
        public DateTime TrackerTime
        {
            get { return _TrackerTime; }
            set { _TrackerTime = value; }
        }
        private DateTime _ServerTime;
        //平台时间：采用 14 位数字字符格式
        public DateTime ServerTime
        {
            get { return _ServerTime; }
            set { _ServerTime = value; }
        }
        private string _TerminalInfo;
        //终端信息描述字
        public string TerminalInfo
        {
            get { return _TerminalInfo; }
            set { _TerminalInfo = value; }
        }
        /// <summary>
        /// Hex digits are held as text. Any bit test, such as bit0, needs the caller to parse the
        /// string first.
        /// </summary>
        private string _Status;
        //主机状态：16 进制，bit0：在 x.y 部分已解析
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// A plain int that defaults to 0 when the frame supplies no value.
        /// </summary>
        private int _GSMCSQ;
        //GSM 信号强度
        //此属性保留1    
        public int GSMCSQ
        {
            get { return _GSMCSQ; }
            set { _GSMCSQ = value; }
        }
        private string _GSMStatus;
        //gsm 在线状态：
        public string GSMStatus
        {
            get { return _GSMStatus; }
            set { _GSMStatus = value; }
        }
        /// <summary>
        /// An int covers every value a two-byte length can take. Nothing here checks it against the
        /// actual size of Message.
        /// </summary>
        private int _Length;
        //拓展数据包长度：2个字节，其后字节
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        /// <summary>
        /// The extension payload as text. It is not tied to Length by any code in this class.
        /// </summary>
        private string _Message;
        //拓展数据包
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        private string _RFID;
        //62上传UID，这里没有62   然后RFID值包含最后的结果拼接
        //拓展协议中的uid中保存匹配到的rfid值
        public string RFID
        {
            get { return _RFID; }
            set { _RFID = value; }
        }
        //33上传的UHF类型
        private string _UHF;
        public string UHF
        {
            get { return _UHF; }
            set { _UHF = value; }
        }
        private string _M1;
        //32上传M1类型 12开头卡的物理芯片号
        public string M1
        {
            get { return _M1; }
            set { _M1 = value; }
        }
        //63 传上来的数据tag值 用逗号分割

        private string _TagIDList;
        public string TagIDList
        {
            get { return _TagIDList; }
            set { _TagIDList = value; }
        }
        //67设备显示温度以逗号相连，支持3路 如23,35,43

        private string _TemperatureList;
        public string TemperatureList
        {
            get { return _TemperatureList; }
            set { _TemperatureList = value; }
        }
        //68门锁状态以逗号相连，支持2路，如18,191
        private string _LockList;
        public string LockList
        {
            get { return _LockList; }
            set { _LockList = value; }
        }

        /// <summary>
        /// An int flag rather than a bool. It is 0 on any new instance until a parser assigns it.
        /// </summary>
        private int _IsError;
        //数据位是否错误
        public int IsError
        {
            get { return _IsError; }
            set { _IsError = value; }
        }

        /// <summary>
        /// Null on any new instance. Neither constructor fills it.
        /// </summary>
        private string _Address;
        //反解地址
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        private string _C;
        //改数据占位符
        public string C
        {
            get { return _C; }
            set { _C = value; }
        }

        //是否为组包的最后一个数据包
        private int _isEndPack;
        /// <summary>
        /// Only the parameterless constructor sets this to 1. An object built from a
        /// StandardProtocol keeps the int default 0 unless a caller assigns it.
        /// </summary>
        public int isEndPack
        {
            get { return _isEndPack; }
            set { _isEndPack = value; }
        }
        /// <summary>
        /// Leaves every decoded property at its default (null strings, zero numbers,
        /// DateTime.MinValue) and sets only the end-pack flag.
        /// </summary>
        public ProtocolBodyInfoByDollarDollar()
        {
            this._isEndPack = 1;
        }
        /// <summary>
        /// Copies the five frame fields from the source. Body ends up as the same array instance,
        /// so later changes to its bytes show through both objects. A null argument throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public ProtocolBodyInfoByDollarDollar(StandardProtocol _StandardProtocol)
        {
            this.StartMark = _StandardProtocol.StartMark;
            this.PackLength = _StandardProtocol.PackLength;
            // The tag is assigned rather than copied, so a source carrying any other ProtocolType
            // still becomes DollarDollar here.
            this.DataProtocolType = ProtocolType.DollarDollar;
            this.Body = _StandardProtocol.Body;
            this.Check = _StandardProtocol.Check;
            this.EndMark = _StandardProtocol.EndMark;
        }
        #endregion
    }
}

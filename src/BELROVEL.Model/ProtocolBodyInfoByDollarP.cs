/*
 * Carries one DollarP frame plus its decoded values: device identity, position, device and server
 * times, an image serial, a total package count, a packet sequence number, image message text, a
 * serial and extension data. It extends StandardProtocol like the DollarDollar class, and its
 * copying constructor stamps the DollarP tag. Every property is a plain get/set with no checks.
 */
using System;

namespace BELROVEL.Model
{
    public class ProtocolBodyInfoByDollarP : StandardProtocol
    {
        private int _PID;
        public int PID
        {
            get { return _PID; }
            set { _PID = value; }
        }
        private int _TypeID;
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
        private string _IMEI;
        public string IMEI
        {
            get { return _IMEI; }
            set { _IMEI = value; }
        }
        private decimal _Lat;
        public decimal Lat
        {
            get { return _Lat; }
            set { _Lat = value; }
        }
        private decimal _Lng;
        public decimal Lng
        {
            get { return _Lng; }
            set { _Lng = value; }
        }
        private DateTime _RTC;
        public DateTime RTC
        {
            get { return _RTC; }
            set { _RTC = value; }
        }
        private DateTime _ServerTime;
        public DateTime ServerTime
        {
            get { return _ServerTime; }
            set { _ServerTime = value; }
        }
        private int _ImagesSerial;
        public int ImagesSerial
        {
            get { return _ImagesSerial; }
            set { _ImagesSerial = value; }
        }
        /// <summary>
        /// TotalPackage and PacketSequenceNumber are plain ints that default to 0. No code here
        /// checks that the sequence number falls within the total.
        /// </summary>
        private int _TotalPackage;
        public int TotalPackage
        {
            get { return _TotalPackage; }
            set { _TotalPackage = value; }
        }
        private int _PacketSequenceNumber;
        public int PacketSequenceNumber
        {
            get { return _PacketSequenceNumber; }
            set { _PacketSequenceNumber = value; }
        }
        private string _ImagesMessage;
        public string ImagesMessage
        {
            get { return _ImagesMessage; }
            set { _ImagesMessage = value; }
        }
        /// <summary>
        /// Text, like the DollarDollar Serial, so any leading zeros are kept.
        /// </summary>
        private string _Serial;
        public string Serial
        {
            get { return _Serial; }
            set { _Serial = value; }
        }
        private int _Length;
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
        private int _IsError;
        public int IsError
        {
            get { return _IsError; }
            set { _IsError = value; }
        }

        /// <summary>
        /// Unlike the DollarDollar class, this constructor sets nothing. Ints start at 0, strings
        /// at null and times at DateTime.MinValue.
        /// </summary>
        public ProtocolBodyInfoByDollarP()
        {

        }
        /// <summary>
        /// Copies the five frame fields and forces DataProtocolType to DollarP whatever the source
        /// was tagged. Body shares the source's array, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public ProtocolBodyInfoByDollarP(StandardProtocol _StandardProtocol)
        {
            this.StartMark = _StandardProtocol.StartMark;
            this.PackLength = _StandardProtocol.PackLength;
            this.DataProtocolType = ProtocolType.DollarP;
            this.Body = _StandardProtocol.Body;
            this.Check = _StandardProtocol.Check;
            this.EndMark = _StandardProtocol.EndMark;
        }
    }
}

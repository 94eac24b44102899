/*
 * The base frame that both protocol body classes extend, holding the start and end marks, a
 * declared length, a type tag, a raw byte body and a check string. The subclass conversion
 * constructors copy all of these except the tag, which they set themselves.
 */
namespace BELROVEL.Model
{
    public class StandardProtocol
    {
        private string _StartMark;//起始位
        public string StartMark
        {
            get { return _StartMark; }
            set { _StartMark = value; }
        }

        private int _PackLength;  //包长度
        public int PackLength
        {
            get { return _PackLength; }
            set { _PackLength = value; }
        }

        /// <summary>
        /// An enum field starts at 0, so an instance whose tag is never set reads as DollarDollar.
        /// </summary>
        private ProtocolType _DataProtocolType;  //数据类型
        public ProtocolType DataProtocolType
        {
            get { return _DataProtocolType; }
            set { _DataProtocolType = value; }
        }

        private byte[] _Body; //内容
        public byte[] Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        private string _Check;  //数据包校验
        public string Check
        {
            get { return _Check; }
            set { _Check = value; }
        }

        private string _EndMark; //结束位
        public string EndMark
        {
            get { return _EndMark; }
            set { _EndMark = value; }
        }
    }
}

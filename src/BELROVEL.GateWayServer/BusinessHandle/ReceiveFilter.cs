/*
 * Frames the raw TCP stream into BinaryRequestInfo requests. A 6-byte header is read first, and
 * its bytes 2 and 3 give the body length. The assembled frame is accepted only when its CRC16
 * matches. Oversized lengths and failed CRC checks put the filter into the Error state and are
 * logged as hex.
 */
using System;
using System.Text;
using WXJ.SocketFramework.SocketBase.Protocol;
using BELROVEL.Common;
using log4net;
using WXJ.SocketFramework.Common;
using System.Reflection;

namespace BELROVEL.GateWayServer
{
    public class ReceiveFilter : FixedHeaderReceiveFilter<BinaryRequestInfo>
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        //协议头长度
        static int fixedLength = 6;


        public ReceiveFilter()
            : base(fixedLength)
        { 
        }

        protected override int GetBodyLengthFromHeader(byte[] header, int offset, int length)
        {
            // Big-endian 16-bit length: e.g. 0x01 and 0x2C give 256 + 44 = 300.
            int bodyLength = (header[offset + 2] * 256) + (header[offset + 3]);
            //防止错误的数据攻击服务端
            //数据包不可大于1024
            //数据包应该大于0(应为协议头未知),所以不检查
            if (bodyLength > 1024)
            {
                string hexData = BitConverter.ToString(header, offset, header.Length - offset).Replace("-", "");
                string result = hexData.TrimEnd('0','0');
                log.Error(result);
                base.State = FilterState.Error;
                return -1;
            }
            // The 2 + 2 + 2 cancels fixedLength, so the header's body length is returned
            // unchanged: 300 in the example above.
            return bodyLength + 2 + 2 + 2 - fixedLength;
        }

        /// <summary>
        /// 协议分析
        /// </summary>
        /// <param name="header"></param>
        /// <param name="bodyBuffer">[2byte][2byte][2byte]]</param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected override BinaryRequestInfo ResolveRequestInfo(ArraySegment<byte> header, byte[] bodyBuffer, int offset, int length)
        {
            lock (this)
            {
                //检测数据非法
                if (bodyBuffer.Length >= offset + length)
                {
                    byte[] headerByte = header.Array;
                    byte[] bodyByte = bodyBuffer.CloneRange(offset, length);
                    // The header array and the body slice are joined so the offsets below count
                    // from the start of the frame.
                    byte[] retVal = new byte[headerByte.Length + bodyByte.Length];
                    Buffer.BlockCopy(headerByte, 0, retVal, 0, headerByte.Length);
                    Buffer.BlockCopy(bodyByte, 0, retVal, headerByte.Length, bodyByte.Length);

                    // The CRC is the 2 bytes that start 4 from the end, and it covers everything
                    // from index 4 up to it; for a 20-byte frame, bytes 4 to 15 are checked
                    // against bytes 16 and 17.
                    byte[] CRC16 = retVal.CloneRange(retVal.Length - 4, 2);
                    if (CRC.Check(retVal.CloneRange(4, retVal.Length - 4 - 4),CRC16))
                    {
                        // The request key is the two ASCII characters at header bytes 4 and 5; the
                        // whole frame becomes the body.
                        return new BinaryRequestInfo(Encoding.ASCII.GetString(header.Array, header.Offset + 4, 2), retVal);
                    }
                }
                log.Debug("ResolveRequestInfo_3:错误：" + BitConverter.ToString(bodyBuffer, offset, bodyBuffer.Length - offset).Replace("-", "").TrimEnd('0', '0'));
                log.Error(BitConverter.ToString(bodyBuffer, offset, bodyBuffer.Length - offset).Replace("-", "").TrimEnd('0', '0'));
                State = FilterState.Error;
                return null;
            }
        }
    }
}

/*
 * Splits an incoming socket byte stream into framed requests for the GPS server. When no frame is
 * open, Filter scans for every known start mark, keeps the earliest one, and uses its index to
 * pick the paired end mark. Bytes of an unfinished frame are held in the base class's buffer
 * segments across calls. A completed frame becomes a BinaryRequestInfo, and ResetState clears
 * matching progress and buffered bytes for the next frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WXJ.SocketFramework.SocketBase.Protocol;
using WXJ.SocketFramework.Common;

namespace BELROVEL.GPSSocketServer
{
    public class GPSRequestFilter : ReceiveFilterBase<BinaryRequestInfo>
    {
        /// <summary>
        /// True once a start mark is matched but its end mark is still pending; it decides which
        /// branch Filter takes.
        /// </summary>
        private bool m_FoundStart = false;

        private SearchMarkState<byte> m_StartSearchState;
        private SearchMarkState<byte> m_EndSearchState;

        /// <summary>
        /// Index into both mark lists for the current frame, set only when a start mark is found.
        /// </summary>
        private int protocolType = 0;
        private static List<Byte[]> m_StartMark = new List<byte[]>() {
            new byte[]{ 0x40, 0x56, 0x54, 0x44 },    //@VTD  server1.0
            new byte[]{ 0x40, 0x52, 0x45, 0x51 },
            new byte[]{ 0x40, 0x53, 0x41, 0x56 },
            new byte[]{ 0x40, 0x56, 0x45, 0x45 },
            new byte[]{ 0x40, 0x52, 0x45, 0x50 },
            new byte[]{ 0x40, 0x53, 0x41, 0x50 },
            new byte[]{ 0x24, 0x24 },   //$$  server2.0

            //指令解析
            new byte[]{ 0x24, 0x56 },   //$V
            new byte[]{ 0x24, 0x54 },   //$T
            new byte[]{ 0x24, 0x53 },   //$S
            new byte[]{ 0x24, 0x48 },   //$H
            new byte[]{ 0x24, 0x55 },   //$U

        };
        /// <summary>
        /// Paired by index with the start marks: entry i ends a frame begun by start mark i, so
        /// both lists must keep the same order and count.
        /// </summary>
        private static List<Byte[]> m_EndMark = new List<byte[]>() {
            new byte[]{ 0x23 },         //#  server1.0
            new byte[]{ 0x23 },
            new byte[]{ 0x23 },
            new byte[]{ 0x23 },
            new byte[]{ 0x23 },
            new byte[]{ 0x23 },
            new byte[]{ 0x0D, 0x0A },   //$$  server2.0
            new byte[]{ 0x23, 0x0D, 0x0A },
            new byte[]{ 0x0D, 0x0A },
            new byte[]{ 0x0D, 0x0A },
            new byte[]{ 0x0D, 0x0A },
            new byte[]{ 0x23 },
        };


        public GPSRequestFilter()
        {

        }

        public override BinaryRequestInfo Filter(byte[] readBuffer, int offset, int length, bool toBeCopied, out int left)
        {
            left = 0;

            //寻找数据头
            for (int i = 0, k = m_StartMark.Count, first = int.MaxValue; i < k && !m_FoundStart; i++)
            {
                int? found = readBuffer.SearchMark(offset, length, m_StartMark[i]);
                // Because the test is strict less-than, marks found at the same position resolve
                // to the one earlier in the list.
                if (found != null && found < first)
                {
                    first = found.Value;
                    protocolType = i;
                    //初始化指令解析
                    m_StartSearchState = new SearchMarkState<byte>(m_StartMark[protocolType]);
                    m_EndSearchState = new SearchMarkState<byte>(m_EndMark[protocolType]);
                }
            }



            if (!m_FoundStart)
            {
                if (m_StartSearchState == null)
                    return null;

                int index = readBuffer.SearchMark(offset, length, m_StartSearchState);

                if (index < 0)
                    return null;

                m_FoundStart = true;

                // start is the first byte after the mark; if the buffer ends there, only the mark
                // is buffered, and the else branch later puts the rest of the frame after it.
                int start = index + m_StartMark[protocolType].Length;

                //2.0版第一次读取数据长度不足，无法判断结尾，先缓存，等待第二次读取数据   //1.0版本结尾为1字节，不存在数据长度不足
                if (offset + length <= start)
                {
                    AddArraySegment(m_StartMark[protocolType], 0, m_StartMark[protocolType].Length, false);
                    return null;
                }

                int leftLength = offset + length - start;

                int endIndex = readBuffer.SearchMark(start, leftLength, m_EndSearchState);

                if (endIndex < 0)
                {
                    AddArraySegment(readBuffer, index, length + offset - index, toBeCopied);
                    return null;
                }

                // Frame length runs from the start mark through the end mark: index 10, endIndex
                // 30 and a 2-byte end mark give 22, and with offset 0 and length 40, left is 8.
                int len = endIndex - index + m_EndMark[protocolType].Length;

                left = offset + length - index - len;

                var data = readBuffer.CloneRange(index, len);
                BinaryRequestInfo ud = CreateCommandInfo(data, m_StartMark[protocolType].Length);

                ResetState();

                return ud;
            }
            else
            {
                int endIndex = readBuffer.SearchMark(offset, length, m_EndSearchState);

                if (endIndex < 0)
                {
                    AddArraySegment(readBuffer, offset, length, toBeCopied);
                    return null;
                }

                int len = endIndex - offset + m_EndMark[protocolType].Length;

                // The frame began in an earlier call, so left counts only this buffer's bytes past
                // the end mark; for example, length 20 with len 15 leaves 5.
                left = length - len;

                var bufferLen = BufferSegments.Count + len;

                var totalBuffer = new byte[bufferLen];

                if (BufferSegments.Count > 0)
                    BufferSegments.CopyTo(totalBuffer, 0, 0, BufferSegments.Count);

                Array.Copy(readBuffer, offset, totalBuffer, BufferSegments.Count, len);

                BinaryRequestInfo ud = CreateCommandInfo(totalBuffer, m_StartMark[protocolType].Length);

                ResetState();

                return ud;
            }
        }

        private void ResetState()
        {
            m_StartSearchState.Matched = 0;
            m_EndSearchState.Matched = 0;
            m_FoundStart = false;
            ClearBufferSegments();
        }

        private BinaryRequestInfo CreateCommandInfo(byte[] data, int sml)
        {
            // The key is BitConverter's dash-separated hex of the first sml bytes, so bytes
            // 0x01,0xAB give "01-AB"; the body is the whole frame, marks included.
            return new BinaryRequestInfo(BitConverter.ToString(data, 0, sml), data);

        }
    }
}

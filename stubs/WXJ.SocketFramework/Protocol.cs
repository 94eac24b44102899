// Stand-in for WXJ.SocketFramework (SuperSocket under its other name), which no registry serves:
// requests and the receive filters that cut them out of the bytes a connection receives.
using System;
using WXJ.SocketFramework.Common;

namespace WXJ.SocketFramework.SocketBase.Protocol
{
    public interface IRequestInfo
    {
        string Key { get; }
    }

    public class BinaryRequestInfo : IRequestInfo
    {
        public BinaryRequestInfo(string key, byte[] body)
        {
            Key = key;
            Body = body;
        }

        public string Key { get; private set; }

        public byte[] Body { get; private set; }
    }

    public enum FilterState
    {
        Normal,
        Error
    }

    public interface IReceiveFilter<TRequestInfo> where TRequestInfo : IRequestInfo
    {
        /// <summary>
        /// Returns the request found in readBuffer[offset, offset + length), or null;
        /// left is the count of bytes at the end of that range that are not used yet.
        /// </summary>
        TRequestInfo Filter(byte[] readBuffer, int offset, int length, bool toBeCopied, out int left);

        FilterState State { get; }
    }

    public interface IReceiveFilterFactory<TRequestInfo> where TRequestInfo : IRequestInfo
    {
        IReceiveFilter<TRequestInfo> CreateFilter();
    }

    public class DefaultReceiveFilterFactory<TReceiveFilter, TRequestInfo> : IReceiveFilterFactory<TRequestInfo>
        where TReceiveFilter : IReceiveFilter<TRequestInfo>, new()
        where TRequestInfo : IRequestInfo
    {
        public IReceiveFilter<TRequestInfo> CreateFilter()
        {
            return new TReceiveFilter();
        }
    }

    public abstract class ReceiveFilterBase<TRequestInfo> : IReceiveFilter<TRequestInfo> where TRequestInfo : IRequestInfo
    {
        private readonly ArraySegmentList m_BufferSegments = new ArraySegmentList();

        protected ArraySegmentList BufferSegments
        {
            get { return m_BufferSegments; }
        }

        public FilterState State { get; protected set; }

        public abstract TRequestInfo Filter(byte[] readBuffer, int offset, int length, bool toBeCopied, out int left);

        /// <summary>
        /// Keeps the bytes for the next read (they are always copied)
        /// </summary>
        protected void AddArraySegment(byte[] buffer, int offset, int length, bool toBeCopied)
        {
            m_BufferSegments.Add(buffer, offset, length);
        }

        protected void ClearBufferSegments()
        {
            m_BufferSegments.Clear();
        }
    }

    /// <summary>
    /// A request is a header of fixed size, then a body whose length the header gives
    /// </summary>
    public abstract class FixedHeaderReceiveFilter<TRequestInfo> : ReceiveFilterBase<TRequestInfo> where TRequestInfo : IRequestInfo
    {
        private readonly int m_HeaderSize;
        private byte[] m_Header;
        private int m_BodyLength = -1;

        protected FixedHeaderReceiveFilter(int headerSize)
        {
            m_HeaderSize = headerSize;
        }

        public override TRequestInfo Filter(byte[] readBuffer, int offset, int length, bool toBeCopied, out int left)
        {
            left = 0;
            if (m_BodyLength < 0)
            {
                int headerPart = Math.Min(m_HeaderSize - BufferSegments.Count, length);
                AddArraySegment(readBuffer, offset, headerPart, toBeCopied);
                offset += headerPart;
                length -= headerPart;
                left = length;
                if (BufferSegments.Count < m_HeaderSize)
                    return default(TRequestInfo);

                m_Header = BufferSegments.ToArray();
                m_BodyLength = GetBodyLengthFromHeader(m_Header, 0, m_HeaderSize);
                if (m_BodyLength < 0)
                {
                    State = FilterState.Error;
                    return default(TRequestInfo);
                }
            }

            int bodyPart = Math.Min(m_HeaderSize + m_BodyLength - BufferSegments.Count, length);
            AddArraySegment(readBuffer, offset, bodyPart, toBeCopied);
            left = length - bodyPart;
            if (BufferSegments.Count < m_HeaderSize + m_BodyLength)
                return default(TRequestInfo);

            byte[] body = BufferSegments.ToArray().CloneRange(m_HeaderSize, m_BodyLength);
            m_BodyLength = -1;
            ClearBufferSegments();
            return ResolveRequestInfo(new ArraySegment<byte>(m_Header), body, 0, body.Length);
        }

        protected abstract int GetBodyLengthFromHeader(byte[] header, int offset, int length);

        protected abstract TRequestInfo ResolveRequestInfo(ArraySegment<byte> header, byte[] bodyBuffer, int offset, int length);
    }
}

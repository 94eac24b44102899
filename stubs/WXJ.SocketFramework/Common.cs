// Stand-in for WXJ.SocketFramework (SuperSocket under its other name), which no registry serves:
// the search and copy helpers that the receive filters call.
using System;
using System.Collections.Generic;

namespace WXJ.SocketFramework.Common
{
    public class SearchMarkState<T>
    {
        public SearchMarkState(T[] mark)
        {
            Mark = mark;
        }

        public T[] Mark { get; private set; }

        public int Matched { get; set; }
    }

    /// <summary>
    /// Byte buffer that a receive filter keeps between two reads
    /// </summary>
    public class ArraySegmentList
    {
        private readonly List<byte> m_Data = new List<byte>();

        public int Count
        {
            get { return m_Data.Count; }
        }

        public void Add(byte[] buffer, int offset, int length)
        {
            for (int i = offset; i < offset + length; i++)
                m_Data.Add(buffer[i]);
        }

        public void CopyTo(byte[] to, int srcIndex, int toIndex, int length)
        {
            m_Data.CopyTo(srcIndex, to, toIndex, length);
        }

        public byte[] ToArray()
        {
            return m_Data.ToArray();
        }

        public void Clear()
        {
            m_Data.Clear();
        }
    }

    public static class ArrayExtension
    {
        /// <summary>
        /// Index of the first whole mark in source[offset, offset + length), null if there is none
        /// </summary>
        public static int? SearchMark<T>(this T[] source, int offset, int length, T[] mark) where T : IEquatable<T>
        {
            for (int i = offset; i <= offset + length - mark.Length; i++)
            {
                int matched = 0;
                while (matched < mark.Length && source[i + matched].Equals(mark[matched]))
                    matched++;
                if (matched == mark.Length)
                    return i;
            }
            return null;
        }

        public static int SearchMark<T>(this T[] source, int offset, int length, SearchMarkState<T> searchState) where T : IEquatable<T>
        {
            int? index = source.SearchMark(offset, length, searchState.Mark);
            return index.HasValue ? index.Value : -1;
        }

        public static T[] CloneRange<T>(this T[] source, int offset, int length)
        {
            T[] target = new T[length];
            Array.Copy(source, offset, target, 0, length);
            return target;
        }
    }
}

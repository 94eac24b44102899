/*
 * Splits text on a multi-character delimiter and parses delimiter-separated "name=value" text into
 * a Hashtable. Each has a byte-array overload that decodes the bytes with the given encoding and
 * delegates to the string version. Both parsers scan the string once, comparing the delimiter
 * character by character at each position, and drop empty pieces between adjacent delimiters.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace BELROVEL.GPSSocketServer.Common
{
    /// <summary>
    /// 字符串扩展类，把常用的字符串操作封装到本类中
    /// </summary>
    public class StringExtend
    {
        /// <summary>
        /// Initial capacity for result lists and hashtables; being a public static field, changing
        /// it affects every later call.
        /// </summary>
        public static int DefaultResultLength = 8;
        /// <summary>
        /// 按字符串分割字符串，忽略多余的分割符
        /// </summary>
        /// <param name="data">字符串</param>
        /// <param name="coding">字符串的编码方式</param>
        /// <param name="start">字符串起始位置</param>
        /// <param name="count">字符串计数</param>
        /// <param name="splitdata">分割字符串</param>
        /// <returns>分割后的字符串链表（怕数据超出，使用泛型链表）</returns>
        public static IList<string> Split(byte[] data, Encoding coding, int start, int count, string splitdata)
        {
            // Only bytes from start to start+count are decoded, so any surrounding framing bytes
            // are left out of the split.
            return Split(coding.GetString(data, start, count), splitdata);
        }

        /// <summary>
        /// 按字符串分割字符串，忽略多余的分割符
        /// </summary>
        /// <param name="value">字符串</param>
        /// <param name="splitdata">分割字符串</param>
        /// <returns>分割后的字符串链表（怕数据超出，使用泛型链表）</returns>
        public static IList<string> Split(string value, string splitdata)
        {
            List<string> result = new List<string>(DefaultResultLength);
            int lastindex = 0;
            bool match = false;
            int valuelength = value.Length;
            int splitlength = splitdata.Length;
            int index = 0;
            //遍历一遍字符串，提取分隔符放到链表中。
            while (index < value.Length)
            {
                match = true;
                // Tries to match the whole delimiter at index; running past the end of value
                // counts as no match.
                for (int i = 0; i < splitlength; i++)
                {
                    if (index + i >= valuelength || value[index + i] != splitdata[i])
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    index += splitlength;
                    // A piece is added only when text lies between the previous cut and this
                    // delimiter: "a,,b" with "," gives "a" and "b", with no empty string.
                    if (index - splitlength > lastindex)
                        result.Add(value.Substring(lastindex, index - lastindex - splitlength));
                    lastindex = index;
                }
                else
                    index++;
            }
            // Adds the text after the last delimiter; a trailing delimiter leaves lastindex equal
            // to the length, so no empty entry is added.
            if (lastindex < valuelength)
                result.Add(value.Substring(lastindex, valuelength - lastindex));
            return result;
        }

        /// <summary>
        /// 把字符串解析为属性的哈希表，如aaa=123,bbb=333,则返回{{aaa,123},{bbb,333}}的哈希表
        /// </summary>
        /// <param name="value">所有属性的语句，如aaa=123,bbb=333</param>
        /// <param name="linesplit">两个属性之间的分割符字符串，如aaa=123*hq*bbb=333的“*hq*”</param>
        /// <param name="propertysplit">属性名与属性值之间的分割符，如aaa=123的“=”</param>
        /// <returns></returns>
        public static Hashtable GetProperties(string value, string linesplit, char propertysplit)
        {
            Hashtable result = new Hashtable(DefaultResultLength);
            int linesplitcount = linesplit.Length;
            int lastindex = 0;
            bool match = false;
            int index = 0;
            int splitindex = 0;

            while (index < value.Length)
            {
                match = true;

                // Only the first propertysplit in each entry is recorded, so a value may itself
                // contain that character: "a=b=c" gives key "a" and value "b=c".
                if (splitindex == 0 && value[index] == propertysplit)
                    splitindex = index;

                for (int i = 0; i < linesplitcount; i++)
                {
                    if (index + i >= value.Length || value[index + i] != linesplit[i])
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    // For "aaa=123*hq*bbb=333" with "*hq*" and '=', the match at index 7 stores
                    // key Substring(0,3)="aaa" and value Substring(4,3)="123", then index jumps to
                    // 11; a repeated key overwrites its earlier value.
                    if (index > lastindex)
                        result[value.Substring(lastindex, splitindex - lastindex)] = value.Substring(splitindex + 1, index - splitindex - 1);
                    index += linesplitcount;
                    splitindex = 0;
                    lastindex = index;
                }
                else
                    index++;
            }
            // The last entry has no trailing delimiter, so it is stored here with index equal to
            // value.Length: continuing the example, splitindex is 14 and "bbb" maps to
            // Substring(15,3)="333".
            if (lastindex < value.Length)
                result[value.Substring(lastindex, splitindex - lastindex)]=value.Substring(splitindex + 1, index - splitindex - 1);
            return result;
        }


        /// <summary>
        /// 把字符串解析为属性的哈希表，如aaa=123;bbb=333,则返回{{aaa,123},{bbb,333}}的哈希表
        /// </summary>
        /// <param name="data">所有属性的字节数组</param>
        /// <param name="coding">字符串的编码方式</param>
        /// <param name="start">字符串起始位置</param>
        /// <param name="count">字符串计数</param>
        /// <param name="linesplit">两个属性之间的分割符字符串，如aaa=123*hq*bbb=333的“*hq*”</param>
        /// <param name="propertysplit">属性名与属性值之间的分割符，如aaa=123的“=”</param>
        /// <returns></returns>
        public static Hashtable GetProperties(byte[] data, Encoding coding, int start, int count, string linesplit, char propertysplit)
        {
            return GetProperties(coding.GetString(data, start, count), linesplit, propertysplit);
        }
    }
}

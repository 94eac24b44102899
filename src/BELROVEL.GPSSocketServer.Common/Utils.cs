/*
 * Static helpers that turn fields reported by a device into typed values: a ddMMyy date plus
 * HHmmss time into a DateTime, degree-and-minute coordinate text into signed decimal degrees, hex
 * text into bytes, and text into a backslash-escaped form. PicTitle holds hex text split across
 * several array elements. Most helpers throw on malformed input. GetIO and GetDecimal instead
 * return a fixed fallback value.
 */
using System;

namespace BELROVEL.GPSSocketServer.Common
{
    public class Utils
    {
        //发送给终端的文件图片内容
        public static string[] PicTitle ={
        "FFD8FFDB008400140E0F120F0D14121012171514181E32211E1C1C1E3D2C2E2432"+
        "49404C4B47404645505A736250556D5645466488656D777B8182814E608D978C7D"+
        "96737E817C011517171E1A1E3B21213B7C5346537C7C7C7C7C7C7C7C7C7C7C7C7C"+
        "7C",
        "7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C7C"+
        "FFC000110800F0014003012100021101031101FFDD00040014FFC401A200000105"+
        "01010101010100000000000000000102030405060708090A0B100002010303",
        "020403050504040000017D01020300041105122131410613516107227114328191"+
        "A1082342B1C11552D1F02433627282090A161718191A25262728292A3435363738"+
        "393A434445464748494A535455565758595A636465666768696A73747576777879"+
        "7A",
        "838485868788898A92939495969798999AA2A3A4A5A6A7A8A9AAB2B3B4B5B6B7B8"+
        "B9BAC2C3C4C5C6C7C8C9CAD2D3D4D5D6D7D8D9DAE1E2E3E4E5E6E7E8E9EAF1F2F3"+
        "F4F5F6F7F8F9FA010003010101010101010101000000000000010203040506070809",
        "0A0B1100020102040403040705040400010277000102031104052131061241510761"+
        "711322328108144291A1B1C109233352F0156272D10A162434E125F11718191A26"+
        "2728292A35363738393A434445464748494A535455565758595A63646566676869",
        "6A737475767778797A82838485868788898A92939495969798999AA2A3A4A5A6A7"+
        "A8A9AAB2B3B4B5B6B7B8B9BAC2C3C4C5C6C7C8C9CAD2D3D4D5D6D7D8D9DAE2E3E4E"+
        "5E6E7E8E9EAF2F3F4F5F6F7F8F9FAFFDA000C03010002110311003F00E3C8C1C1E0"
        };

        /// <summary>
        /// 设备时间转换为CDateTime
        /// </summary>
        /// <param name="data">定位时间</param>
        /// <param name="time">UTC时间</param>
        /// <returns></returns>
        public static DateTime stringTodatetime(string data,string time)
        {
            // Inserting "20" at index 4 turns ddMMyy into ddMMyyyy; only the first six characters
            // of time (HHmmss) are used, so any fractional seconds are dropped.
            data = data.Insert(4, "20");
            string datetime = data + time.Substring(0, 6);
            // A string that doesn't match the pattern exactly throws FormatException instead of
            // returning a default.
            return DateTime.ParseExact(datetime, "ddMMyyyyHHmmss", null);
        }

        /// <summary>
        /// 纬度转换
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="ns"></param>
        /// <returns></returns>
        public static decimal GetLat(string lat, string ns)
        {
            // Input is ddmm.mmmm: two degree digits, then minutes divided by 60, e.g. "3130.5000"
            // gives 31 + 30.5/60 = 31.508333…
            decimal ret = Convert.ToDecimal(lat.Substring(0, 2)) + (Convert.ToDecimal(lat.Substring(2)) / 60);

            // South makes the value negative; the hemisphere check ignores case.
            if (ns.ToUpper() == "S")
                return ret * -1;
            else
                return ret;
        }

        /// <summary>
        /// Same as GetLat with three degree digits (dddmm.mmmm); anything other than exactly "E",
        /// including lowercase "e", is treated as west and made negative.
        /// </summary>
        public static decimal GetLng(string lng, string we)
        {
            decimal ret = Convert.ToDecimal(lng.Substring(0, 3)) + (Convert.ToDecimal(lng.Substring(3)) / 60);
            if (we == "E")
                return ret;
            else
                return ret * -1;
        }

        /// <summary>
        /// Returns b characters starting at a, or "-1" when the range falls outside io or io is
        /// null.
        /// </summary>
        public static string GetIO(string io, int a, int b)
        {
            try
            {
                return io.Substring(a, b);
            }
            catch
            {
                return "-1";
            }

        }

        /// <summary>
        /// 字符串转换为数值，失败返回0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static decimal GetDecimal(string value)
        {
            // Parses with the current culture; text that fails to parse yields 0, so a real 0
            // can't be told apart from a failure.
            try
            {
                return Convert.ToDecimal(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 转移符方法
        /// </summary>
        /// <param name="msg">要格式化的字符串</param>
        /// <returns></returns>
        public static string Escape(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return "";
            }
            // Backslashes are escaped first so the backslashes added by the later replacements
            // aren't doubled again.
            msg = msg.Replace("\\", "\\\\");
            msg = msg.Replace("'", "\\'");
            msg = msg.Replace("\"", "\\\"");
            msg = msg.Replace("\0", "\\0");
            msg = msg.Replace("\a", "\\a");
            msg = msg.Replace("\t", "\\t");
            msg = msg.Replace("\r", "\\r");
            msg = msg.Replace("\n", "\\n");
            msg = msg.Replace("\f", "\\f");
            msg = msg.Replace("\b", "\\b");
            msg = msg.Replace("\v", "\\v");
            return msg;
        }

        /// <summary>
        /// 字符串转换为byte
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static byte[] HexToByte(string hexString)
        {
            // Two hex digits make one byte, e.g. "0A1F" gives {0x0A, 0x1F}; input with an odd
            // length or non-hex characters throws.
            int len = hexString.Length;
            int charlength = len / 2;
            byte[] returnBytes = new byte[charlength];
            int index = 0;
            for (int i = 0; i < len; i += 2)
            {
                returnBytes[index] = Convert.ToByte(hexString.Substring(i, 2), 16);
                index++;
            }
            return returnBytes;
        }


        /// <summary>
        /// 东方纬度转换
        /// </summary>
        public static decimal GetDTLat(string lat)
        {
            // Hemisphere is the last character, and the middle digits are minutes times 10000 with
            // no decimal point: "31305000N" gives 31 + 305000/10000/60 = 31.508333…
            string ns = lat.Substring(lat.Length - 1);
            decimal ret = Convert.ToDecimal(lat.Substring(0, 2)) + (Convert.ToDecimal(lat.Substring(2, lat.Length - 3)) / 10000 / 60);

            if (ns.ToUpper() == "S")
                return ret * -1;
            else
                return ret;
        }

        /// <summary>
        /// 东方经度转换
        /// </summary>
        /// <returns></returns>
        public static decimal GetDTLng(string lng)
        {
            string we = lng.Substring(lng.Length - 1);

            // Same layout with three degree digits: "121305000E" gives 121 + 305000/10000/60 =
            // 121.508333…; anything other than "E" makes it negative.
            decimal ret = Convert.ToDecimal(lng.Substring(0, 3)) + (Convert.ToDecimal(lng.Substring(3, lng.Length - 4)) / 10000 / 60);
            if (we == "E")
                return ret;
            else
                return ret * -1;

        }
    }
}

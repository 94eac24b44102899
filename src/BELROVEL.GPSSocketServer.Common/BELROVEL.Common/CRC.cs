/*
 * Computes a CRC-16 over raw bytes and converts between bytes and hex text; GetCRC and Check both
 * call GetCRC16, which returns the 16-bit value as an int.
 */
using System;
using BELROVEL.GPSSocketServer.Common;

namespace BELROVEL.Common
{
    /// <summary>
    /// CRC-16/CCITT-FALSE 校验（多项式 0x1021，初值 0xFFFF，高字节在前）与十六进制字符串转换
    /// </summary>
    public class CRC
    {
        /// <summary>
        /// 十六进制字符串转换为byte
        /// </summary>
        public static byte[] GetStringToHexByte(string hexString)
        {
            return Utils.HexToByte(hexString);
        }

        /// <summary>
        /// byte转换为十六进制字符串（大写）
        /// </summary>
        public static string ToHexString(byte[] bytes)
        {
            // BitConverter gives "0A-1B", and removing the dashes yields "0A1B".
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        /// <summary>
        /// 十六进制字符串所表示数据的CRC，4位十六进制
        /// </summary>
        public static string GetCRC(string hexString)
        {
            return GetCRC16(GetStringToHexByte(hexString)).ToString("X4");
        }

        /// <summary>
        /// 验证数据与2字节CRC是否一致
        /// </summary>
        public static bool Check(byte[] data, byte[] crc)
        {
            int value = GetCRC16(data);
            // The CRC arrives high byte first, so 0x29B1 must come as {0x29, 0xB1}; any length
            // other than 2 fails.
            return crc.Length == 2 && crc[0] == (byte)(value >> 8) && crc[1] == (byte)value;
        }

        private static int GetCRC16(byte[] data)
        {
            // Empty data returns the initial 0xFFFF, and ASCII "123456789" yields 0x29B1.
            int crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b << 8;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
            }
            return crc;
        }
    }
}

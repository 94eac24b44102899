/*
 * Decodes the binary body of a tracker report into a ProtocolBodyInfoByDollarDollar record.
 * AnalyzeData and AnalyzeDataResult both preset every field to a default, then call
 * ProtocolAnalyze. ProtocolAnalyze reads a four-part version from the body and hands the record to
 * one of two layout parsers. The parsers write fields in order and return false on any exception,
 * so a failed record keeps its defaults plus whatever was decoded before the failure. AnalyzeData
 * inserts successful records through DBService, while AnalyzeDataResult returns the record to its
 * caller without storing it.
 */
using System;

using BELROVEL.Model;
using BELROVEL.DataAccess;
using log4net;
using System.Reflection;
using BELROVEL.Common;
using BELROVEL.Images;

namespace BELROVEL.AnalyzeHandle.AVL09
{
    /// <summary>
    /// Holds no state besides the logger, so one instance can serve any number of packets.
    /// </summary>
    public class DollarDollar
    {
        /// <summary>
        /// log4net
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 解析报文主体
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="product"></param>
        public void AnalyzeData(StandardProtocol temp, Product product)
        {
            // The parsers read model.Body, not temp.Body, so every offset below is relative to the
            // body held by the record.
            ProtocolBodyInfoByDollarDollar model = new ProtocolBodyInfoByDollarDollar(temp);

            model.ServerTime = DateTime.UtcNow;
            // Message is the whole body as uppercase hex with the separators removed; bytes 0x0A
            // 0xFF become "0AFF".
            model.Message = BitConverter.ToString(temp.Body, 0, temp.Body.Length).Replace("-", "");
            model.IMEI = product.IMEI;
            model.PID = product.PID;
            model.TypeID = product.TypeID;
            // These presets are what gets stored for any field a parser skips. Examples are a body
            // whose version is below 1.53, or a v2.02 body whose GPS block length is 0, which
            // keeps Lat, Lng and TrackerTime at these values.
            model.TrackerTime = Convert.ToDateTime("1900-01-01");
            model.Alram = "AA";
            model.GPRMCState = "V";
            model.Lat = 0;
            model.NS = "N";
            model.Lng = 0;
            model.WE = "E";
            model.Speed = 0;
            model.Direction = 0;
            model.RTC = Convert.ToDateTime("1900-01-01");
            model.SatelliteNumber = 0;
            model.Mileage = 0;
            model.LACCI = "";
            model.VCS = "0";
            model.isEndPack = 1;
            model.TerminalInfo = "";
            model.Status = "";
            model.GSMCSQ = 0;
            model.GSMStatus = "";
            model.VBV = 0;
            model.VCV = 0;
            model.ADA = 0;
            model.ADB = 0;
            model.Temperature = 0;
            model.RFID = "";
            model.TagIDList = "";
            model.UHF = "";
            model.M1 = "";
            model.TemperatureList = "";
            model.LockList = "";

            // Only a true result reaches the database. A false result is logged with the raw hex
            // so the packet can be inspected, and nothing is inserted.
            if (this.ProtocolAnalyze(ref model))
            {
                model.IsError = 0;
                model.Address = "";
                model.C = "";
                DBService dbService = new DBService();
                dbService.insert_data(model);
            }
            else
            {
                log.Error("ProtocolAnalyze Error :startMark:" + model.StartMark + "body:" + model.Message);
            }

            #region 临时测试打印
            // The console dump runs whether parsing succeeded or not.
            Console.WriteLine("/****************************" + DateTime.Now.ToString() + "**********************************/");
            Console.WriteLine("$$:" + model.Message);
            Console.WriteLine("RFID:" + model.RFID);
            Console.WriteLine("/****************************END**********************************/");
            Console.WriteLine();
            #endregion
        }

        /// <summary>
        /// Builds the record exactly as AnalyzeData does but returns it instead of inserting it.
        /// IsError, Address and C are assigned only on success, so a caller cannot tell success
        /// from failure by Message alone.
        /// </summary>
        public ProtocolBodyInfoByDollarDollar AnalyzeDataResult(StandardProtocol temp, Product product)
        {
            ProtocolBodyInfoByDollarDollar model = new ProtocolBodyInfoByDollarDollar(temp);

            model.ServerTime = DateTime.UtcNow;
            model.Message = BitConverter.ToString(temp.Body, 0, temp.Body.Length).Replace("-", "");
            model.IMEI = product.IMEI;
            model.PID = product.PID;
            model.TypeID = product.TypeID;
            model.TrackerTime = Convert.ToDateTime("1900-01-01");
            model.Alram = "AA";
            model.GPRMCState = "V";
            model.Lat = 0;
            model.NS = "N";
            model.Lng = 0;
            model.WE = "E";
            model.Speed = 0;
            model.Direction = 0;
            model.RTC = Convert.ToDateTime("1900-01-01");
            model.SatelliteNumber = 0;
            model.Mileage = 0;
            model.LACCI = "";
            model.VCS = "0";
            model.isEndPack = 1;
            model.TerminalInfo = "";
            model.Status = "";
            model.GSMCSQ = 0;
            model.GSMStatus = "";
            model.VBV = 0;
            model.VCV = 0;
            model.ADA = 0;
            model.ADB = 0;
            model.Temperature = 0;
            model.RFID = "";
            model.TagIDList = "";
            model.UHF = "";
            model.M1 = "";
            model.TemperatureList = "";
            model.LockList = "";

            if (this.ProtocolAnalyze(ref model))
            {
                model.IsError = 0;
                model.Address = "";
                model.C = "";
            }
            else
            {
                log.Error("ProtocolAnalyze Error :startMark:" + model.StartMark + "body:" + model.Message);
            }

            #region 临时测试打印
            Console.WriteLine("/****************************" + DateTime.Now.ToString() + "**********************************/");
            Console.WriteLine("$$:" + model.Message);
            Console.WriteLine("RFID:" + model.RFID);
            Console.WriteLine("/****************************END**********************************/");
            Console.WriteLine();
            #endregion

            // The record is returned even when parsing failed, holding defaults plus any fields
            // decoded before the exception.
            return model;
        }

        /// <summary>
        /// 解析协议
        /// </summary>
        /// <param name="model"></param> 
        /// <returns></returns>
        private bool ProtocolAnalyze(ref ProtocolBodyInfoByDollarDollar model)
        {
            try
            {
                // Big-endian length from bytes 2 and 3, so 0x01 0x2C gives 300. It is stored only
                // and is not used to bound the reads below.
                int msglen = model.Body[2] * 256 + model.Body[3];
                model.Length = msglen;
                string str1;
                str1 = Convert.ToInt32(BitConverter.ToString(model.Body, 6, 1), 16).ToString("d2") + Convert.ToInt32(BitConverter.ToString(model.Body, 7, 1), 16).ToString("d2");
                {
                    string version = Convert.ToInt32(BitConverter.ToString(model.Body, 8, 1), 16).ToString("d2") + "." +
                                     Convert.ToInt32(BitConverter.ToString(model.Body, 9, 1), 16).ToString("d2") + "." +
                                     Convert.ToInt32(BitConverter.ToString(model.Body, 10, 1), 16).ToString("d2") + "." +
                                     Convert.ToInt32(BitConverter.ToString(model.Body, 11, 1), 16).ToString("d2");

                    // The GetCompare result is treated as below, equal to or above zero. Versions
                    // from 1.53 up to, but not including, 2.02 use the one-byte-length layout, and
                    // 2.02 and later use the two-byte-length layout.
                    if (VersionUtil.GetCompare(version, "1.53.0.0") >= 0 && VersionUtil.GetCompare(version, "2.02.0.0") < 0)
                    {
                        return ProtocolAnalyze_v1_53(ref model);
                    }
                    else if (VersionUtil.GetCompare(version, "2.02.0.0") >= 0)
                    {
                        return ProtocolAnalyze_v2_02(ref model);
                    }
                    else
                    {
                        // Older versions decode nothing yet report success, so AnalyzeData stores
                        // the preset defaults.
                        return true;
                    }
                }
            }
            catch
            {
                // Any exception, such as reading past the end of a short body, becomes false.
                return false;
            }

        }

        /// <summary>
        /// Parses the layout in which each variable block starts with a one-byte length and the
        /// next block begins at start + length + 1.
        /// </summary>
        private bool ProtocolAnalyze_v1_53(ref ProtocolBodyInfoByDollarDollar model)
        {
            try
            {
                // Recomputed here because the RFID format below depends on whether the version is
                // at least 1.80.
                string version = Convert.ToInt32(BitConverter.ToString(model.Body, 8, 1), 16).ToString("d2") + "." +
                                 Convert.ToInt32(BitConverter.ToString(model.Body, 9, 1), 16).ToString("d2") + "." +
                                 Convert.ToInt32(BitConverter.ToString(model.Body, 10, 1), 16).ToString("d2") + "." +
                                 Convert.ToInt32(BitConverter.ToString(model.Body, 11, 1), 16).ToString("d2");

                string sYear, sMonth, sDay, sHour, sMinute, sSecond;

                // RTC comes from bytes 20 to 25, one byte per field, with "20" prefixed to the
                // year. An impossible value such as month 13 makes ParseExact throw, which is not
                // caught locally, so the whole packet fails.
                sYear = Convert.ToInt32(BitConverter.ToString(model.Body, 20, 1), 16).ToString("d2");
                sMonth = Convert.ToInt32(BitConverter.ToString(model.Body, 21, 1), 16).ToString("d2");
                sDay = Convert.ToInt32(BitConverter.ToString(model.Body, 22, 1), 16).ToString("d2");
                sHour = Convert.ToInt32(BitConverter.ToString(model.Body, 23, 1), 16).ToString("d2");
                sMinute = Convert.ToInt32(BitConverter.ToString(model.Body, 24, 1), 16).ToString("d2");
                sSecond = Convert.ToInt32(BitConverter.ToString(model.Body, 25, 1), 16).ToString("d2");
                model.RTC = DateTime.ParseExact("20" + sYear + sMonth + sDay + sHour + sMinute + sSecond, "yyyyMMddHHmmss", null);//将字符串转换成时间格式
                // The GPS block is a length byte at 26, then Lat at 28..31, Lng at 32..35, Speed
                // at 36..37 and the heading pair at 38..39. Byte 27 is not read.
                int gpslen = 26;

                int gpsdatalen = Convert.ToInt32(BitConverter.ToString(model.Body, gpslen, 1), 16);
                // Big-endian raw value divided by 10000 and then by 60; 0x0112A880 is 18,000,000,
                // which gives 30. Convert.ToInt32 in base 16 reads eight hex digits of 80000000 or
                // more as negative.
                model.Lat = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 2, 4).Replace("-", ""), 16) / 10000 / 60);
                model.Lng = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 6, 4).Replace("-", ""), 16) / 10000 / 60);
                model.Speed = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 10, 2).Replace("-", ""), 16) / 100);
                byte[] heading = new byte[2];
                Array.Copy(model.Body, gpslen + 12, heading, 0, 2);
                // String index 4 holds bit 0x08, index 5 holds 0x04, index 6 holds 0x02 and index
                // 7 holds 0x01. Heading 0x0D 0x2C gives "A", "N", "W" and a direction of 44 + 256
                // = 300.
                string result1 = Convert.ToString(heading[0], 2).PadLeft(8, '0');
                model.GPRMCState = Convert.ToBoolean(int.Parse(result1.Substring(4, 1))) == false ? "V" : "A";
                model.NS = Convert.ToBoolean(int.Parse(result1.Substring(5, 1))) == false ? "S" : "N";
                model.WE = Convert.ToBoolean(int.Parse(result1.Substring(6, 1))) == false ? "W" : "E";
                int temp = Convert.ToInt32(result1.Substring(7, 1)) * 256;
                model.Direction = Convert.ToInt32(BitConverter.ToString(heading, 1, 1), 16) + temp;

                //北纬为正，南纬为负(lat)
                if (model.NS.ToUpper() == ("S"))
                    model.Lat = model.Lat * -1;
                //东经为正，西经为负(lng)
                if (model.WE.ToUpper() != ("E"))
                    model.Lng = model.Lng * -1;
                // The block chain depends on each length byte; with gpsdatalen 14 the LBS block
                // starts at 26 + 14 + 1 = 41.
                int locationlen = gpslen + gpsdatalen + 1;
                //LBS
                int lbsLen = Convert.ToInt32(BitConverter.ToString(model.Body, locationlen, 1), 16);
                // LACCI is the first four bytes after the LBS length byte, as hex.
                model.LACCI = BitConverter.ToString(model.Body, locationlen + 1, 4).Replace("-", "");
                int terminallen = locationlen + lbsLen + 1;
                //狀態
                int terminalLen = Convert.ToInt32(BitConverter.ToString(model.Body, terminallen, 1), 16);
                byte[] terminal = new byte[1];
                Array.Copy(model.Body, terminallen + 1, terminal, 0, 1);
                string result2 = Convert.ToString(terminal[0], 2).PadLeft(8, '0');
                // The alarm block holds its length byte, the alarm byte, a 2-byte status, a 3-byte
                // mileage, a 6-byte tracker time and then the voltage, analog, temperature and
                // RFID fields at fixed offsets from alarmlen.
                int alarmlen = terminallen + terminalLen + 1;
                //报警
                int alarmLen = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen, 1), 16);
                model.Alram = BitConverter.ToString(model.Body, alarmlen + 1, 1).Replace("-", "");
                // The 16-bit status becomes binary text, which the loop left-pads to 16
                // characters. Substring(4) then keeps the low 12 bits, so 0x1234 gives
                // "001000110100".
                model.Status = Convert.ToString(Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 2, 2).Replace("-", ""), 16), 2);
                int flen = model.Status.Length;
                string fstr = "";
                for (int i = 0; i < 16 - flen; i++)
                {
                    fstr = fstr + "0";
                }
                model.Status = (fstr + model.Status).Substring(4);
                // The 3-byte big-endian value is divided by 100.
                model.Mileage = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 4, 3).Replace("-", ""), 16) / 100);
                // An invalid tracker time does not fail the packet; it falls back to RTC.
                try
                {
                    sYear = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 7, 1), 16).ToString("d2");
                    sMonth = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 8, 1), 16).ToString("d2");
                    sDay = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 9, 1), 16).ToString("d2");
                    sHour = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 10, 1), 16).ToString("d2");
                    sMinute = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 11, 1), 16).ToString("d2");
                    sSecond = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 12, 1), 16).ToString("d2");
                    model.TrackerTime = DateTime.ParseExact("20" + sYear + sMonth + sDay + sHour + sMinute + sSecond, "yyyyMMddHHmmss", null);//将字符串转换成时间格式
                }
                catch (Exception ex)
                {
                    model.TrackerTime = model.RTC;
                }
                // VCS is the first hex digit of the 2-byte word and VBV is its other three digits
                // divided by 100. 0x14 0xB0 gives VCS "1" and VBV 0x4B0 = 1200, which is 12.
                model.VCS = BitConverter.ToString(model.Body, alarmlen + 13, 2).Replace("-", "").Substring(0, 1);
                model.VBV = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 13, 2).Replace("-", "").Substring(1, 3), 16) / 100);
                model.VCV = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 15, 2).Replace("-", ""), 16) / 100);
                // ADA and ADB each read one byte, at alarmlen+18 and alarmlen+20, divided by 100.
                model.ADA = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 17 + 1, 1).Replace("-", ""), 16) / 100);
                model.ADB = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 19 + 1, 1).Replace("-", ""), 16) / 100);
                model.Temperature = Convert.ToDecimal(((double)Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 21, 2).Replace("-", ""), 16) / 100));
                // From version 1.80 on, the decimal values of rfidCount bytes are joined with no
                // padding, so 0x01 0x0A gives "110". Earlier versions read four bytes as an
                // unsigned number and left-pad its decimal text with zeros to rfidCount digits.
                int rfidCount = Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 23, 1), 16);
                if (VersionUtil.GetCompare(version, "1.80.0.0") > -1)
                {
                    model.RFID = "";
                    for (int i = 0; i < rfidCount; i++)
                    {
                        model.RFID += Convert.ToInt32(BitConverter.ToString(model.Body, alarmlen + 24 + i, 1), 16);
                    }
                }
                else
                {
                    model.RFID = Convert.ToUInt32(BitConverter.ToString(model.Body, alarmlen + 24, 4).Replace("-", ""), 16).ToString().PadLeft(rfidCount, '0');
                }
                // Serial is taken from a fixed position six bytes before the end of the body,
                // independent of the block offsets above.
                model.Serial = Convert.ToInt32(BitConverter.ToString(model.Body, model.Body.Length - 6, 2).Replace("-", ""), 16).ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses the layout in which each block starts with a two-byte big-endian length and the
        /// next block begins at start + length + 2. A block with length 0 is skipped, and its
        /// fields keep their presets.
        /// </summary>
        private bool ProtocolAnalyze_v2_02(ref ProtocolBodyInfoByDollarDollar model)
        {
            try
            {
                #region 解析时间
                string sYear, sMonth, sDay, sHour, sMinute, sSecond;

                sYear = Convert.ToInt32(BitConverter.ToString(model.Body, 20, 1), 16).ToString("d2");
                sMonth = Convert.ToInt32(BitConverter.ToString(model.Body, 21, 1), 16).ToString("d2");
                sDay = Convert.ToInt32(BitConverter.ToString(model.Body, 22, 1), 16).ToString("d2");
                sHour = Convert.ToInt32(BitConverter.ToString(model.Body, 23, 1), 16).ToString("d2");
                sMinute = Convert.ToInt32(BitConverter.ToString(model.Body, 24, 1), 16).ToString("d2");
                sSecond = Convert.ToInt32(BitConverter.ToString(model.Body, 25, 1), 16).ToString("d2");
                // Same RTC decoding as the v1.53 layout; a bad value here also fails the whole
                // packet.
                model.RTC = DateTime.ParseExact("20" + sYear + sMonth + sDay + sHour + sMinute + sSecond, "yyyyMMddHHmmss", null);//将字符串转换成时间格式

                #endregion

                #region 位置信息

                int gpslen = 26;
                // GPS block length from bytes 26 and 27.
                int gpsdatalen = model.Body[gpslen] * 256 + model.Body[gpslen + 1];

                if (gpsdatalen > 0)
                {
                    // After the length come satellites at 28, Lat at 29..32, Lng at 33..36, the
                    // tracker time at 37..42, Speed at 43..44, Mileage at 45..47 and the heading
                    // pair at 48..49.
                    model.SatelliteNumber = model.Body[gpslen + 2];
                    model.Lat = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 3, 4).Replace("-", ""), 16) / 10000 / 60);
                    model.Lng = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 7, 4).Replace("-", ""), 16) / 10000 / 60);

                    try
                    {
                        sYear = Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 11, 1), 16).ToString("d2");
                        sMonth = Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 12, 1), 16).ToString("d2");
                        sDay = Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 13, 1), 16).ToString("d2");
                        sHour = Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 14, 1), 16).ToString("d2");
                        sMinute = Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 15, 1), 16).ToString("d2");
                        sSecond = Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 16, 1), 16).ToString("d2");

                        // If this time cannot be parsed, TrackerTime falls back to RTC instead of
                        // failing the packet.
                        model.TrackerTime = DateTime.ParseExact("20" + sYear + sMonth + sDay + sHour + sMinute + sSecond, "yyyyMMddHHmmss", null);//将字符串转换成时间格式
                    }
                    catch (Exception ex)
                    {
                        model.TrackerTime = model.RTC;
                    }

                    // Raw value divided by 100, multiplied by 1.852, then rounded to two decimals.
                    // A raw value of 1000 gives 10, then 18.52.
                    model.Speed = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 17, 2).Replace("-", ""), 16) / 100 * 1.852);
                    model.Speed = Math.Round(model.Speed, 2);
                    
                    // Three-byte value divided by 1000 here, not by 100 as in the v1.53 layout.
                    model.Mileage = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, gpslen + 19, 3).Replace("-", ""), 16) / 1000);

                    //定位状态 北纬|南纬 东经|西经 航向
                    byte[] heading = new byte[2];
                    Array.Copy(model.Body, gpslen + 22, heading, 0, 2);
                    string result1 = Convert.ToString(heading[0], 2).PadLeft(8, '0');
                    model.GPRMCState = Convert.ToBoolean(int.Parse(result1.Substring(4, 1))) == false ? "V" : "A";
                    model.NS = Convert.ToBoolean(int.Parse(result1.Substring(5, 1))) == false ? "S" : "N";
                    // In this layout a clear 0x02 bit gives "E" and a set bit gives "W", and Lng
                    // is negated below whenever WE is not "E".
                    model.WE = Convert.ToBoolean(int.Parse(result1.Substring(6, 1))) == false ? "E" : "W";
                    int temp = Convert.ToInt32(result1.Substring(7, 1)) * 256;
                    model.Direction = Convert.ToInt32(BitConverter.ToString(heading, 1, 1), 16) + temp;

                    //北纬为正，南纬为负(lat)
                    if (model.NS.ToUpper() == "S")
                        model.Lat = model.Lat * -1;
                    //东经为正，西经为负(lng)
                    if (model.WE.ToUpper() != "E")
                        model.Lng = model.Lng * -1;
                }

                #endregion

                #region LBS信息

                // With gpsdatalen 24 the LBS block starts at 26 + 24 + 2 = 52. This holds even
                // when the GPS block was empty and skipped.
                int lbslen = gpslen + gpsdatalen + 2;
                int lbsdatalen = model.Body[lbslen] * 256 + model.Body[lbslen + 1];

                if (lbsdatalen > 0)
                {
                    model.LACCI = BitConverter.ToString(model.Body, lbslen + 2, 4).Replace("-", "");
                }

                #endregion
                // The terminal block holds the alarm byte, the state byte, a 2-byte status, CSQ,
                // GSM status, four 2-byte values divided by 100 and a 2-byte temperature.
                int terminallen = lbslen + lbsdatalen + 2;
                int terminallength = model.Body[terminallen] * 256 + model.Body[terminallen + 1];
                if (terminallength > 0)
                {
                    model.Alram = BitConverter.ToString(model.Body, terminallen + 2, 1).Replace("-", "");
                    //状态--
                    byte[] terminal = new byte[1];
                    Array.Copy(model.Body, terminallen + 3, terminal, 0, 1);
                    string result2 = Convert.ToString(terminal[0], 2).PadLeft(8, '0');

                    #region 解析设备状态

                    // The two highest bits of the state byte; 0x80 gives VCS "1" and isEndPack 0.
                    // If the terminal block is empty, isEndPack keeps its preset of 1.
                    model.VCS = result2.Substring(0, 1);   //过滤电源状态
                    model.isEndPack = Convert.ToInt32(result2.Substring(1, 1));    //是否为最后一个分包
                    model.TerminalInfo = result2;                     //设备状态信息
                    model.Status = Convert.ToString(Convert.ToInt32(BitConverter.ToString(model.Body, terminallen + 4, 2).Replace("-", ""), 16), 2);
                    int flen = model.Status.Length;
                    string fstr = "";
                    for (int i = 0; i < 16 - flen; i++)
                    {
                        fstr = fstr + "0";
                    }
                    model.Status = (fstr + model.Status).Substring(4);
                    // GSMCSQ is the raw byte value.
                    model.GSMCSQ = model.Body[terminallen + 6];
                    // GSM status becomes 8-character binary text, for example 0x05 gives
                    // "00000101".
                    model.GSMStatus = Convert.ToString(Convert.ToInt32(BitConverter.ToString(model.Body, terminallen + 7, 1).Replace("-", ""), 16), 2).PadLeft(8, '0');
                    model.VBV = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, terminallen + 8, 2).Replace("-", ""), 16) / 100);
                    model.VCV = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, terminallen + 10, 2).Replace("-", ""), 16) / 100);
                    model.ADA = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, terminallen + 12, 2).Replace("-", ""), 16) / 100);
                    model.ADB = Convert.ToDecimal((double)Convert.ToInt32(BitConverter.ToString(model.Body, terminallen + 14, 2).Replace("-", ""), 16) / 100);

                    #endregion   


                    #region 温度

                    try
                    {
                        // Only this temperature is shielded. A bad reading sets it to 0 and leaves
                        // the rest of the packet intact.
                        string sTemp = Convert.ToString(Convert.ToInt32(BitConverter.ToString(model.Body, terminallen + 16, 1).Replace("-", ""), 16), 2).PadLeft(8, '0');
                        int PortNumber = Convert.ToInt32(sTemp.Substring(1, 1));
                        // The top two bits of the high byte are replaced by zeros, so the result
                        // is never negative.
                        sTemp = "00" + sTemp.Substring(2);
                        // The masked high byte becomes unpadded hex and the low byte's two hex
                        // digits are appended. 0xC5 0x0A gives "5" + "0A", which is 0x50A = 1290,
                        // and that gives 12.9.
                        model.Temperature = Convert.ToDecimal((double)Convert.ToInt32(Convert.ToString(Convert.ToInt32(sTemp, 2), 16) + BitConverter.ToString(model.Body, terminallen + 17, 1), 16) / 100);
                    }
                    catch (Exception ex)
                    {
                        model.Temperature = 0;
                    }


                    #endregion
                }
                // Each list block is copied together with its two length bytes (length + 2). The
                // helpers therefore find the entry count at index 2 and the entry width at index
                // 3.
                int rfidlen = terminallen + terminallength + 2;
                //RFID数据
                int rfidlength = model.Body[rfidlen] * 256 + model.Body[rfidlen + 1];
                if (rfidlength > 0)
                {
                    byte[] rfidvalue = new byte[rfidlength + 2];
                    Array.Copy(model.Body, rfidlen, rfidvalue, 0, rfidvalue.Length);
                    model.RFID = GetCardList(rfidvalue);
                }

                int uhflen = rfidlen + rfidlength + 2;
                //UHF卡数据
                int uhflength = model.Body[uhflen] * 256 + model.Body[uhflen + 1];
                if (uhflength > 0)
                {
                    byte[] uhfvalue = new byte[uhflength + 2];
                    Array.Copy(model.Body, uhflen, uhfvalue, 0, uhfvalue.Length);
                    model.UHF = GetCardList(uhfvalue);
                }

                int m1len = uhflen + uhflength + 2;
                //M1卡数据
                int m1length = model.Body[m1len] * 256 + model.Body[m1len + 1];
                if (m1length > 0)
                {
                    byte[] m1value = new byte[m1length + 2];
                    Array.Copy(model.Body, m1len, m1value, 0, m1value.Length);
                    model.M1 = GetCardList(m1value);
                }

                int tagidlen = m1len + m1length + 2;
                //TAG卡列表数据
                int tagidlength = model.Body[tagidlen] * 256 + model.Body[tagidlen + 1];
                if (tagidlength > 0)
                {
                    byte[] tagidvalue = new byte[tagidlength + 2];
                    Array.Copy(model.Body, tagidlen, tagidvalue, 0, tagidvalue.Length);
                    model.TagIDList = GetCardList(tagidvalue);
                }

                // The temperature-sensor list block follows the TAG list and is decoded by
                // GetTemperatureList instead of GetCardList.
                int templen = tagidlen + tagidlength + 2;
                int templength = model.Body[templen] * 256 + model.Body[templen + 1];
                if (templength > 0)
                {
                    byte[] tempvalue = new byte[templength + 2];
                    Array.Copy(model.Body, templen, tempvalue, 0, tempvalue.Length);
                    model.TemperatureList = GetTemperatureList(tempvalue);
                }

                // The lock list is the last chained block; its end is not checked against the
                // serial position.
                int locklen = templen + templength + 2;
                int locklength = model.Body[locklen] * 256 + model.Body[locklen + 1];
                if (locklength > 0)
                {
                    byte[] lockvalue = new byte[locklength + 2];
                    Array.Copy(model.Body, locklen, lockvalue, 0, lockvalue.Length);
                    model.LockList = GetCardList(lockvalue);
                }

                // Same end-relative serial position as the v1.53 layout.
                model.Serial = Convert.ToInt32(BitConverter.ToString(model.Body, model.Body.Length - 6, 2).Replace("-", ""), 16).ToString();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception makes the packet fail. Because model is passed by ref, fields
                // assigned before the exception stay on the caller's record.
                return false;
            }
        }

        /// <summary>
        /// Entries start at index 4 with a stride of gl bytes, and temp[2] gives their count.
        /// Entries shorter than 12 bytes yield an empty value but still add a comma. Trim removes
        /// commas only at the ends, so an empty middle entry leaves ",,".
        /// </summary>
        public string GetTemperatureList(byte[] temp)
        {
            try
            {
                int length = Convert.ToInt32(BitConverter.ToString(temp, 2, 1), 16);  //温度数据长度
                int gl = Convert.ToInt32(BitConverter.ToString(temp, 3, 1), 16);         //每个数据占字节数
                string strData = "";
                for (int i = 0; i < length; i++)
                {
                    string sData = BitConverter.ToString(temp, 4 + gl * i, gl).Replace("-", "");
                    string sValue = "";                             //温度数据
                    if (sData.Length >= 24)                          //24字节，必须保证温感设备地址不能大于24，温度敏感区数据补充
                    {
                        // The first four bytes are kept as hex text and the fields are joined with
                        // "_".
                        sValue = sValue + sData.Substring(0, 8) + "_";
                        //温度
                        sValue = sValue + (Convert.ToDouble(Convert.ToInt32(sData.Substring(8, 4), 16)) / 100.0) + "_";
                        //直流温感
                        string ss = Convert.ToString(Convert.ToInt32(sData.Substring(12, 4), 16), 2).PadLeft(16, '0');
                        // Each of the three following words is written as flag|flag|value. The
                        // flags are its two top bits and the value is its low 14 bits divided by
                        // 100, so 0x8064 gives "1|0|1".
                        sValue = sValue + ss.Substring(0, 1) + "|";
                        sValue = sValue + ss.Substring(1, 1) + "|";
                        sValue = sValue + (Convert.ToDouble(Convert.ToInt32(ss.Substring(2, ss.Length - 2).PadLeft(16, '0'), 2)) / 100.0) + "_";
                        //交流温感
                        string ss1 = Convert.ToString(Convert.ToInt32(sData.Substring(16, 4), 16), 2).PadLeft(16, '0');
                        sValue = sValue + ss1.Substring(0, 1) + "|";
                        sValue = sValue + ss1.Substring(1, 1) + "|";
                        sValue = sValue + (Convert.ToDouble(Convert.ToInt32(ss1.Substring(2, ss1.Length - 2).PadLeft(16, '0'), 2)) / 100.0) + "_";
                        //电压值
                        string ss2 = Convert.ToString(Convert.ToInt32(sData.Substring(20, 4), 16), 2).PadLeft(16, '0');
                        sValue = sValue + ss2.Substring(0, 1) + "|";
                        sValue = sValue + ss2.Substring(1, 1) + "|";
                        sValue = sValue + (Convert.ToDouble(Convert.ToInt32(ss2.Substring(2, ss2.Length - 2).PadLeft(16, '0'), 2)) / 100.0);
                    }
                    strData += sValue + ",";
                }
                return strData.Trim(',');
            }
            catch (Exception ex)
            {
                // Any failure, such as an entry reaching past the copied block, discards the whole
                // list.
                return "";
            }
        }

        /// <summary>
        /// Each entry is gl hex digits stored in n = ceil(gl/2) bytes, starting at index 4. The
        /// extra leading digit of an odd width is dropped, so gl 5 and bytes 0x01 0x23 0x45 give
        /// "12345". Entries are joined with commas.
        /// </summary>
        public string GetCardList(byte[] temp)
        {
            try
            {
                int length = Convert.ToInt32(BitConverter.ToString(temp, 2, 1), 16);  //卡数据长度
                int gl = Convert.ToInt32(BitConverter.ToString(temp, 3, 1), 16);         //每个数据占字节数
                // Rounds half the width up; gl 4 gives 2 bytes and gl 5 gives 3.
                int n = gl % 2 > 0 ? gl / 2 + 1 : gl / 2;
                string strData = "";
                for (int i = 0; i < length; i++)
                {
                    // Removes 2n - gl leading characters, which is 0 for even widths and 1 for odd
                    // ones.
                    strData += BitConverter.ToString(temp, 4 + n * i, n).Replace("-", "").Substring(n * 2 - gl) + ",";
                }
                return strData.Trim(',');
            }
            catch (Exception ex)
            {
                // A count or width that runs past the copied block throws, and the whole list
                // becomes empty.
                return "";
            }
        }
    }
}

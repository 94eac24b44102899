/*
 * Turns a raw tracker record into a normal model and stores it. AnalyzeData copies server time,
 * message, IMEI, PID and type into the model and fills placeholder values, then ProtocolAnalyze
 * splits the message on '|' and ',' into GPS, dilution, voltage, analog and other fields. The
 * model is marked error-free and passed to data_Facade.insert_data only when parsing returns true;
 * any exception during parsing returns false, so that record is not stored.
 */
using System;
using System.Linq;
using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.DataAccess;
using System.Data;

namespace BELROVEL.VN06.DD
{
    public class AnalyzeHandle
    {
        /// <summary>
        /// 分析数据
        /// </summary>
        /// <param name="temp"></param>
        public void AnalyzeData(tempdata temp)
        {
            normal data = new normal();

            data.ServerTime = Convert.ToDateTime(temp.server_time);
            data.Message = temp.message;
            data.IMEI = temp.imei;
            data.PID = temp.PID;
            data.TypeID = temp.type_id;
            // These placeholders remain in the stored row when the message has fewer than 12 '|'
            // fields or the GPS part has 10 or fewer comma fields, because parsing still returns
            // true without overwriting them.
            data.TrackerTime = Convert.ToDateTime("1900-01-01");
            data.Alram = "AA";
            data.GPRMCState = "V";
            data.Lat = 0;
            data.NS = "N";
            data.Lng = 0;
            data.WE = "E";
            data.Speed = 0;
            data.Direction = 0;
            if (ProtocolAnalyze(ref data))
            {
                data.IsError = 0;
                data.Address = "";
                data_Facade datafacade = new data_Facade();
                datafacade.insert_data(data);
            }
        }
        /// <summary>
        /// 协议分析
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private Boolean ProtocolAnalyze(ref normal model)
        {
            try
            {
                string[] arr = model.Message.Split('|');

                if (arr.Count() >= 12)
                {
                    // Characters 2 and 3 of the first field are read as hexadecimal, so "1A" there
                    // gives Length 26.
                    model.Length = Convert.ToInt32(arr[0].Substring(2, 2), 16);
                    string[] gpsArray = arr[1].Split(',');
                    model.Alram = gpsArray[0].Substring(0, 2);
                    // Position, speed and direction are read only when there are more than 10
                    // comma fields; the tracker time combines field 9 with field 1.
                    if (gpsArray.Count() > 10)
                    {
                        model.GPRMCState = gpsArray[2];
                        model.Lat = Utils.GetLat(gpsArray[3], gpsArray[4]);
                        model.NS = gpsArray[4];
                        model.Lng = Utils.GetLng(gpsArray[5], gpsArray[6]);
                        model.WE = gpsArray[6];
                        model.Speed = Utils.GetDecimal(gpsArray[7]);
                        model.Direction = Utils.GetDecimal(gpsArray[8]);
                        model.TrackerTime = Utils.stringTodatetime(gpsArray[9], gpsArray[1]);
                    }
                    model.PDOP = Utils.GetDecimal(arr[2]);
                    model.HDOP = Utils.GetDecimal(arr[3]);
                    model.VDOP = Utils.GetDecimal(arr[4]);
                    model.Status = arr[5];
                    model.RTC = DateTime.ParseExact(arr[6], "yyyyMMddHHmmss", null);
                    // This field is split by position: first character VCS, next three VBV, the
                    // rest VCV; the next field gives its first four characters to ADA and the rest
                    // to ADB.
                    model.VCS = arr[7].Substring(0, 1);
                    model.VBV = Utils.GetDecimal(arr[7].Substring(1, 3));
                    model.VCV = Utils.GetDecimal(arr[7].Substring(4));
                    model.ADA = Utils.GetDecimal(arr[8].Substring(0, 4));
                    model.ADB = Utils.GetDecimal(arr[8].Substring(4));
                    model.LACCI = arr[9];
                    model.Temperature = Utils.GetDecimal(arr[10]);
                    model.Mileage = Utils.GetDecimal(arr[11]);
                    model.Serial = arr[12];
                    model.RFID = "";
                    model.C = arr[13];
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}

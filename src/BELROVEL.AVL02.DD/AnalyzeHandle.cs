/*
 * Parses a pipe-delimited tracker message into a normal record and stores it. AnalyzeData copies
 * the tempdata fields and fills placeholder GPS values. It then passes the record by ref to
 * ProtocolAnalyze, which overwrites fields from the message. The record reaches
 * data_Facade.insert_data only when parsing finishes without an exception.
 */
using System;
using System.Linq;
using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.DataAccess;

namespace BELROVEL.AVL02.DD
{
    public class AnalyzeHandle
    {
        /// <summary>
        /// 解析GPS數據
        /// </summary>
        /// <param name="temp">暫時數據</param>
        public void AnalyzeData(tempdata temp)
        {
            normal model = new normal();
            model.ServerTime = Convert.ToDateTime(temp.server_time);
            model.Message = temp.message;
            model.IMEI = temp.imei;
            model.PID = temp.PID;
            model.TypeID = temp.type_id;

            // These placeholder values stay in the stored record whenever the message has too few
            // fields to overwrite them.
            model.TrackerTime = Convert.ToDateTime("1900-01-01");
            model.Alram = "AA";
            model.GPRMCState = "V";
            model.Lat = 0;
            model.NS = "N";
            model.Lng = 0;
            model.WE = "E";
            model.Speed = 0;
            model.Direction = 0;

            // A false return means an exception occurred while parsing, and the message is dropped
            // without being inserted.
            if (ProtocolAnalyze(ref model))
            {
                model.IsError = 0;
                model.Address = "";
                model.C = "";
                data_Facade facade = new data_Facade();
                facade.insert_data(model);
            }
        }

        private bool ProtocolAnalyze(ref normal model)
        {
            bool result;
            try
            {
                var list = model.Message.Split('|');
                // A message with fewer than 12 fields skips parsing yet still returns true, so the
                // record is inserted with the defaults.
                if (list.Count() >= 12)
                {
                    // Characters 2-3 of the first field are read as hex, e.g. "1A" gives 26.
                    model.Length = Convert.ToInt32(list[0].Substring(2, 2), 16);

                    var gpsArray = list[1].Split(',');
                    model.Alram = gpsArray[0].Substring(0, 2);
                    // Position fields are read only when the comma list has more than 10 items;
                    // otherwise the defaults set by AnalyzeData remain.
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

                    model.PDOP = Utils.GetDecimal(list[2]);
                    model.HDOP = Utils.GetDecimal(list[3]);
                    model.VDOP = Utils.GetDecimal(list[4]);

                    model.Status = list[5];

                    model.RTC = DateTime.ParseExact(list[6], "yyyyMMddHHmmss", null);

                    // Field 7 is fixed-width: the first character, the next three characters, then
                    // the rest.
                    model.VCS = list[7].Substring(0, 1);
                    model.VBV = Utils.GetDecimal(list[7].Substring(1, 3));
                    model.VCV = Utils.GetDecimal(list[7].Substring(4));

                    model.ADA = Utils.GetDecimal(list[8].Substring(0, 4));
                    model.ADB = Utils.GetDecimal(list[8].Substring(4));

                    model.LACCI = list[9];

                    // The value is stored in tenths, so 253 becomes 25.3.
                    model.Temperature = Utils.GetDecimal(list[10]) / 10;
                    model.Mileage = Utils.GetDecimal(list[11]);
                    model.Serial = list[12];
                    model.RFID = "";
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }
}

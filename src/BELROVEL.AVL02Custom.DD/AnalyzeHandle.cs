/*
 * Turns one raw tracker message into a `normal` record and stores it through `data_Facade`.
 * `AnalyzeData` fills in fields from the incoming row plus placeholder position values, then calls
 * `ProtocolAnalyze`. That method splits the message on '|' and its second field on ',' to fill in
 * the parsed values. The record is inserted only when parsing raised no exception; otherwise the
 * error is logged and nothing is stored.
 */
using System;
using System.Linq;
using System.Reflection;
using log4net;
using BELROVEL.DataAccess;
using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;
namespace BELROVEL.AVL02Custom.DD
{
   public class AnalyzeHandle
   {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void AnalyzeData(tempdata temp)
        {
            // The fixed values below remain in the record when the message has fewer than twelve
            // '|' fields or its GPS field has ten or fewer comma parts, because the parser then
            // leaves them untouched.
            normal normaldata = new normal();
            normaldata.ServerTime = Convert.ToDateTime(temp.server_time);
            normaldata.Message = temp.message;
            normaldata.IMEI = temp.imei;
            normaldata.PID = temp.PID;
            normaldata.TypeID = temp.type_id;
            normaldata.TrackerTime = Convert.ToDateTime("1900-01-01");
            normaldata.Alram = "AA";
            normaldata.GPRMCState = "V";
            normaldata.Lat = 0;
            normaldata.NS = "N";
            normaldata.Lng = 0;
            normaldata.WE = "E";
            normaldata.Speed = 0;
            normaldata.Direction = 0;
            // A false result means an exception was caught and logged, so the record is dropped
            // rather than inserted half-filled.
            if (this.ProtocolAnalyze(ref normaldata))
            {
                normaldata.IsError = 0;
                normaldata.Address = "";
                normaldata.C = "";
                data_Facade datafacade = new data_Facade();
                datafacade.insert_data(normaldata);
            }
        }

        /// <summary>
        /// Any exception from indexing, substring or parsing is caught here, so callers only see
        /// true or false.
        /// </summary>
        bool ProtocolAnalyze(ref normal model)
        {
            try
            {
                string[] list = model.Message.Split('|');

                if (list.Count() >= 12)
                {
                    // Characters 2 and 3 of the first field are read as hex, so a field like
                    // "xx4A" gives a length of 74.
                    model.Length = Convert.ToInt32(list[0].Substring(2, 2), 16);
                    string[] gpsArray = list[1].Split(',');
                    model.Alram = gpsArray[0].Substring(0, 2);
                    // Position fields are read only when the GPS part has more than ten comma
                    // parts; otherwise the defaults are kept.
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
                    // The field must be exactly 14 digits in year-to-second order, or `ParseExact`
                    // throws and the whole record is rejected.
                    model.RTC = DateTime.ParseExact(list[6], "yyyyMMddHHmmss", null);
                    // The field is split by position: for "1123456" this gives "1", then "123" and
                    // "456" for the two decimals.
                    model.VCS = list[9].Substring(0, 1);
                    model.VBV = Utils.GetDecimal(list[9].Substring(1, 3));
                    model.VCV = Utils.GetDecimal(list[9].Substring(4));
                    model.ADA = Utils.GetDecimal(list[10].Substring(0, 4));
                    model.ADB = Utils.GetDecimal(list[10].Substring(4));
                    model.LACCI = list[11];
                    // The parsed value is in tenths, so 253 becomes 25.3.
                    model.Temperature = Utils.GetDecimal(list[12])/10;
                    model.Mileage = Utils.GetDecimal(list[13]);
                    model.Serial = list[14];
                    model.RFID = "";
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return false;
            }
        }
        
    }
}

using System;
using System.Linq;
using BELROVEL.DataAccess;
using BELROVEL.Model;
using BELROVEL.GPSSocketServer.Common;
namespace BELROVEL.AVL02Custom.DD
{
   public class AnalyzeHandle
   {
        public void AnalyzeData(tempdata temp)
        {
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
            if (this.ProtocolAnalyze(ref normaldata))
            {
                normaldata.IsError = 0;
                normaldata.Address = "";
                normaldata.C = "";
                data_Facade datafacade = new data_Facade();
                datafacade.insert_data(normaldata);
            }
        }

        bool ProtocolAnalyze(ref normal model)
        {
            try
            {
                string Message = model.Message;
                string[] MessageArray1 = Message.Split('|');

                if (MessageArray1.Count() >= 12)
                {
                    model.Length = Convert.ToInt32(MessageArray1[0].Substring(2, 2), 16);
                    string[] MessageArray2 = MessageArray1[1].Split(',');
                    model.Alram = MessageArray2[0].Substring(0, 2).ToString();
                    if (MessageArray2.Count() > 10)
                    {
                        model.GPRMCState = MessageArray2[2];
                        model.Lat = Utils.GetLat(MessageArray2[3], MessageArray2[4]);
                        model.NS = MessageArray2[4];
                        model.Lng = Utils.GetLng(MessageArray2[5], MessageArray2[6]);
                        model.WE = MessageArray2[6];
                        model.Speed = Utils.GetDecimal(MessageArray2[7]);
                        model.Direction = Utils.GetDecimal(MessageArray2[8]);
                        model.TrackerTime = Utils.stringTodatetime(MessageArray2[9], MessageArray2[1]);
                    }
                    model.PDOP = Utils.GetDecimal(MessageArray1[2]);
                    model.HDOP = Utils.GetDecimal(MessageArray1[3]);
                    model.VDOP = Utils.GetDecimal(MessageArray1[4]);
                    model.Status = MessageArray1[5];
                    model.RTC = DateTime.ParseExact(MessageArray1[6], "yyyyMMddHHmmss", null);
                    model.VCS = MessageArray1[9].Substring(0, 1);
                    model.VBV = Utils.GetDecimal(MessageArray1[9].Substring(1, 3));
                    model.VCV = Utils.GetDecimal(MessageArray1[9].Substring(4));
                    model.ADA = Utils.GetDecimal(MessageArray1[10].Substring(0, 4));
                    model.ADB = Utils.GetDecimal(MessageArray1[10].Substring(4));
                    model.LACCI = MessageArray1[11];
                    model.Temperature = Utils.GetDecimal(MessageArray1[12])/10;
                    model.Mileage = Utils.GetDecimal(MessageArray1[13]);
                    model.Serial = MessageArray1[14];
                    model.RFID = "";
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

using BELROVEL.Model;


namespace BELROVEL.DataAccess
{
    public class data_Facade : DataAccessFacadeBase
    {
        public tempdata GetModel(string imei)
        {
            tempdata m = new tempdata();
            m.PID = 0;
            m.imei = imei;
            m.product_model = "AVL301";
            m.type_id = 1;

            return m;

        }

        public void insert_data(normal model)
        {
            TraceData r = new TraceData();

            r.IMEI = model.IMEI;
            r.TypeID = model.TypeID;
            r.AlarmID = model.Alram;
            r.GStatus = model.GPRMCState;
            r.Lat = model.Lat;
            r.NS = model.NS;
            r.Lng = model.Lng;
            r.WE = model.WE;  //W/E
            r.Speed = model.Speed;
            r.Direction = model.Direction;
            r.PDOP = model.PDOP;
            r.HDOP = model.HDOP;
            r.VDOP = model.VDOP;
            r.VCS = model.VCS;
            r.VBV = model.VBV;  // 电池电压
            r.VCV = model.VCV;  // 供电电压
            r.ADA = model.ADA;
            r.ADB = model.ADB;
            r.LACCI = model.LACCI;
            r.Temperature = model.Temperature;
            r.Mileage = model.Mileage;
            r.IO = model.Status;
            r.RFID = model.RFID;
            r.Serial = model.Serial;
            r.TrackerTime = model.TrackerTime;
            r.ServerTime = model.ServerTime;
            r.RTC = model.RTC;
            r.Address = model.Address;
            r.C = model.C;
            r.isdelete = 0;
            r.TagIDList = "";

            DataContext.TraceData.InsertOnSubmit(r);


            Original o = new Original();

            o.IMEI = r.IMEI;
            o.TypeID = model.TypeID;
            o.AlarmID = model.Alram;
            o.TrackerTime = model.TrackerTime;
            o.ServerTime = model.ServerTime;
            o.RTC = model.RTC;
            o.Length = model.Length;
            o.Message = model.Message;
            o.C = model.C;
            o.isdelete = 0;

            DataContext.Original.InsertOnSubmit(o);

            DataContext.SubmitChanges();
        }



    }
}

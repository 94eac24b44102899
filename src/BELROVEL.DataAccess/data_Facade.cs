/*
 * Maps device messages into table rows and looks up devices by IMEI, all through the single
 * context inherited from the base facade. Each insert method builds its entity, queues it with
 * InsertOnSubmit and calls SubmitChanges, so anything else still pending on that shared context is
 * written in the same submit. The lookup joins products to their type row, and the update loads
 * matching rows, changes them in memory and submits.
 */
using System.Configuration;
using System.Linq;
using BELROVEL.Model;


namespace BELROVEL.DataAccess
{
    public class data_Facade : DataAccessFacadeBase
    {
        public tempdata GetModel(string imei)
        {
            // This is an inner join, so a product whose TypeID has no Type row is dropped.
            // FirstOrDefault returns null when nothing matches, or the first row when several
            // products share the IMEI. product_model comes from Type.Model.
            return (from p in DataContext.Products
                    join t in DataContext.Type on p.TypeID equals t.TypeID
                    where p.IMEI == imei
                    select new tempdata { PID = p.PID, imei = p.IMEI, product_model = t.Model, type_id = t.TypeID }).FirstOrDefault();
        }

        /// <summary>
        /// 设备信息（网关）
        /// </summary>
        public Product GetModel(string imei, int pid, string typename)
        {
            // Only the imei argument drives the lookup, and a null result is passed straight back.
            // The Type's Model value ends up in Product.TypeName.
            tempdata m = GetModel(imei);
            if (m == null)
                return null;

            Product p = new Product();
            p.PID = m.PID;
            p.IMEI = m.imei;
            p.TypeID = m.type_id;
            p.TypeName = m.product_model;
            return p;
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
            // New trace rows start as not deleted, with an empty tag list.
            r.isdelete = 0;
            r.TagIDList = "";

            DataContext.TraceData.InsertOnSubmit(r);


            // The raw-message record is always built, but it is only queued when the isoriginal
            // app setting is exactly "1". A missing key reads as null and skips it.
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

            if (ConfigurationManager.AppSettings["isoriginal"] == "1")
                DataContext.Original.InsertOnSubmit(o);

            // One submit sends the trace row and, when it was queued, the Original row together.
            DataContext.SubmitChanges();
        }

        public void insert_schoolbus_normal(schoolbus_normal model)
        {
            SchoolbusNormal r = new SchoolbusNormal();

            r.PID = model.PID;
            r.TypeID = model.TypeID;
            r.Lat = model.Lat;
            r.Lng = model.Lng;
            r.ServerTime = model.ServerTime;
            r.RTC = model.RTC;
            r.Tag = model.Tag;
            r.TagInside = model.TagInside;
            r.TagOutside = model.TagOutside;
            r.IMEI = model.IMEI;

            DataContext.SchoolbusNormal.InsertOnSubmit(r);
            DataContext.SubmitChanges();
        }

        public void insert_tagdata(tagdata model)
        {
            TagData r = new TagData();

            r.tagid = model.tagid;
            r.imei = model.imei;
            r.lat = model.lat;
            r.lng = model.lng;
            r.RTC = model.RTC;
            r.servertime = model.servertime;
            r.message = model.message;

            DataContext.TagData.InsertOnSubmit(r);
            DataContext.SubmitChanges();
        }

        /// <summary>
        /// 记录设备的升级状态
        /// </summary>
        public void update_OrderExec_IsExec(string imei, int isexec)
        {
            // Every OrderExec row for the IMEI gets the same flag. The context tracks these edits
            // and the submit below writes them, with nothing to send when no row matches.
            foreach (OrderExec r in DataContext.OrderExec.Where(t => t.IMEI == imei))
                r.IsExec = isexec;

            DataContext.SubmitChanges();
        }



    }
}

/*
 * Turns one raw record from a device into two stored rows: a location row and a tag row, both read
 * from fixed byte offsets in the same data_body. AnalyzeData runs the two parses in separate try
 * blocks, so one failing does not stop the other. Each private parser returns false instead of
 * throwing, and a row is inserted through data_Facade only when its parse succeeds.
 */
using System;
using System.Text;
using System.Reflection;
using log4net;
using BELROVEL.Model;
using BELROVEL.DataAccess;
using BELROVEL.GPSSocketServer.Common;

namespace BELROVEL.AVL09.DT
{
    public class AnalyzeHandle
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void AnalyzeData(tempdata temp)
        {
            try
            {
                schoolbus_normal model = new schoolbus_normal();
                // If server_time cannot be converted, this whole block is abandoned and only the
                // message is logged.
                model.ServerTime = Convert.ToDateTime(temp.server_time);
                model.IMEI = temp.imei;
                model.PID = temp.PID;
                model.TypeID = temp.type_id;

                model.Lat = 0;
                model.Lng = 0;
                model.data_body = temp.data_body;

                if (ProtocolAnalyze(ref model))
                {
                    data_Facade df = new data_Facade();
                    df.insert_schoolbus_normal(model);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }

            // A separate try means the tag row is still attempted when the location row failed or
            // was not inserted.
            try
            {
                tagdata td = new tagdata();
                td.servertime = Convert.ToDateTime(temp.server_time);
                td.imei = temp.imei;
                td.data_body = temp.data_body;

                if (TagProtocolAnalyze(ref td))
                {
                    data_Facade df = new data_Facade();
                    df.insert_tagdata(td);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }



        }



        private bool ProtocolAnalyze(ref schoolbus_normal model)
        {
            try
            {
                // Replaces the IMEI copied from temp with the 15 bytes at offset 4, with NUL
                // padding trimmed.
                model.IMEI = Encoding.Default.GetString(model.data_body, 4, 15).Trim('\0');

                // The 14 bytes at offset 20 must match yyyyMMddHHmmss exactly; any mismatch throws
                // and makes this parse return false.
                model.RTC = DateTime.ParseExact(Encoding.Default.GetString(model.data_body, 20, 14).Trim('\0'), "yyyyMMddHHmmss", null);

                // One 19-byte field at offset 35 holds both coordinates: its first 9 characters
                // give latitude, and the rest give longitude.
                model.Lat = Utils.GetDTLat(Encoding.Default.GetString(model.data_body, 35, 19).Trim('\0').Substring(0, 9));

                model.Lng = Utils.GetDTLng(Encoding.Default.GetString(model.data_body, 35, 19).Trim('\0').Substring(9));

                // The byte at offset 55 is the tag count, e.g. 0x03 becomes "03" and then 3.
                string length_Tag = BitConverter.ToString(model.data_body, 55, 1).Replace("-", "");
                int lth_Tag = Convert.ToInt32(length_Tag, 16);
                string lst_Tagid = "";
                for (int j = 0; j < lth_Tag; j++)
                {
                    // Each tag id is 4 bytes from offset 57, written as 8 hex digits, e.g. 01 A2
                    // 00 FF gives "01A200FF". A body too short for the count throws.
                    lst_Tagid += BitConverter.ToString(model.data_body, (57 + j * 4), 4).Replace("-", "") + ",";
                }
                model.Tag = lst_Tagid.Trim(',');
                return true;
            }
            catch
            {

                // Any parse error drops the row without logging.
                return false;                
            }


        }

        /// <summary>
        /// Uses the same byte layout as ProtocolAnalyze, but keeps the imei taken from temp.
        /// </summary>
        private bool TagProtocolAnalyze(ref tagdata model)
        {
            try
            {
                model.RTC = DateTime.ParseExact(Encoding.Default.GetString(model.data_body, 20, 14).Trim('\0'), "yyyyMMddHHmmss", null);

                model.lat = Utils.GetDTLat(Encoding.Default.GetString(model.data_body, 35, 19).Trim('\0').Substring(0, 9));

                model.lng = Utils.GetDTLng(Encoding.Default.GetString(model.data_body, 35, 19).Trim('\0').Substring(9));

                string length_Tag = BitConverter.ToString(model.data_body, 55, 1).Replace("-", "");
                int lth_Tag = Convert.ToInt32(length_Tag, 16);
                string lst_Tagid = "";
                for (int j = 0; j < lth_Tag; j++)
                {
                    lst_Tagid += BitConverter.ToString(model.data_body, (57 + j * 4), 4).Replace("-", "") + ",";
                }
                model.tagid = lst_Tagid.Trim(',');
                return true;
            }
            catch
            {

                return false;
            }


        }
    }
}

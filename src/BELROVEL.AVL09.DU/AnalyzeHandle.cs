/*
 * Reassembles a photo that a device sends as numbered packets. Each packet's payload is stored as
 * hex text in an XML file kept per device and month, named by day, photo time and packet total.
 * When the packet whose number equals the total arrives, the chunks are joined, decoded and saved
 * as a JPEG beside the XML. Before a new XML is started, every XML already in that folder is
 * turned into a picture, so unfinished earlier photos are flushed with their gaps filled.
 * GeneratePicture deletes each XML once its chunks have been read, which marks that photo as done.
 */
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Configuration;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.Model;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;



namespace BELROVEL.AVL09.DU
{
    public class AnalyzeHandle
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Header fields sit at fixed offsets as ASCII: 5 bytes of photo time at 17, then 3 bytes
        /// of packet total at 22 and 3 bytes of packet number at 25.
        /// </summary>
        public void AnalyzeData(tempdata temp)
        {
            int len_body = temp.data_body.Length;
            int padding = 0;

            byte[] photoTime = new byte[5];
            byte[] pNum = new byte[3]; //当前包
            byte[] pTotal = new byte[3];

            Array.Copy(temp.data_body, 17, photoTime, 0, photoTime.Length);
            Array.Copy(temp.data_body, 22, pTotal, 0, pTotal.Length);
            Array.Copy(temp.data_body, 25, pNum, 0, pNum.Length);
            string strPhotoTime = Encoding.ASCII.GetString(photoTime);
            string strPTotal = Encoding.ASCII.GetString(pTotal);            
            string strPNum = Encoding.ASCII.GetString(pNum);

            byte[] imgTime;
            byte[] imgLatlng;
            byte[] data;
            string strImgTime;
            string strImgLatlng;
            // The first packet also carries a 12-byte image time at 28 and a 19-byte lat/lng at
            // 40, and its payload starts at 59. Its length is len_body - 62, so the last 3 bytes
            // are left out; a 1000-byte body gives 938 bytes, offsets 59 to 996.
            if (strPNum == "001")
            {
                imgTime = new byte[12];
                imgLatlng = new byte[19];
                data = new byte[len_body - (3 + 9 + 11 + 6 + 16 + 9 + 8)];
                padding = 3 + 9 + 11;// 23

                Array.Copy(temp.data_body, padding + 5, imgTime, 0, imgTime.Length);
                Array.Copy(temp.data_body, padding + 17, imgLatlng, 0, imgLatlng.Length);
                Array.Copy(temp.data_body, padding + 8 + 28, data, 0, data.Length);

                strImgTime = Encoding.ASCII.GetString(imgTime).Trim();
                strImgLatlng = Encoding.ASCII.GetString(imgLatlng).Trim();
            }
            else
            {
                // Later packets have no time or position, and their payload runs from 28 to 3
                // bytes before the end; a 1000-byte body gives 969 bytes.
                data = new byte[len_body - (3 + 9 + 11 + 8)];
                padding = 3 + 9 + 11;

                Array.Copy(temp.data_body, padding + 5, data, 0, data.Length);

                strImgTime = "";
                strImgLatlng = "";
            }

            // These three values become parts of file names below, so a value holding a separator,
            // "." or ".." drops the packet before anything touches the disk.
            if (!IsFileNamePart(temp.imei) || !IsFileNamePart(strPhotoTime) || !IsFileNamePart(strPTotal))
            {
                log.Error("Invalid image packet name fields from " + temp.imei);
                return;
            }

            string tempFileFullPath = "";
            // Builds the folder <img setting>/<imei>/<yyyyMM>/ with the platform's separator.
            string path = (ConfigurationManager.AppSettings["img"] + "\\" + temp.imei + "\\" + DateTime.Now.ToString("yyyyMM") + "\\").Replace('\\', Path.DirectorySeparatorChar);

            try
            {
                Directory.CreateDirectory(path);
            }
            catch
            {
                // If the configured folder can't be created, IMG under the current directory is
                // used with the same layout.
                path = string.Format("{3}\\{0}\\{1}\\{2}\\", "IMG", temp.imei, DateTime.Now.ToString("yyyyMM"), Directory.GetCurrentDirectory());
                Directory.CreateDirectory(path);
            }
            tempFileFullPath = string.Format("{0}\\{1}_{2}_{3}.xml", path, DateTime.Now.ToString("yyyyMMdd"), strPhotoTime, strPTotal).Replace('\\', Path.DirectorySeparatorChar);

            // A missing file means this is the first packet seen for this photo, so earlier XMLs
            // in the folder are finished off first.
            if (!File.Exists(tempFileFullPath))
            {
                HandleBeforePicture(path);
            }

            // Each byte becomes two hex digits with no dashes, e.g. {0xFF, 0xD8} gives "FFD8".
            string strdata = BitConverter.ToString(data, 0, data.Length).Replace("-", "");
            GenerateTempData(tempFileFullPath, temp.imei, strPNum, strPTotal, strImgTime, strImgLatlng, strdata);

            // This is a string comparison, so the last-numbered packet triggers assembly even if
            // others never arrived.
            if (strPTotal == strPNum)
            {
                GeneratePicture(tempFileFullPath);
            }
        }

        /// <summary>
        /// Accepts a value only if it can stand as one file-name segment: not null, not "." or
        /// "..", and free of invalid file-name characters.
        /// </summary>
        private static bool IsFileNamePart(string value)
        {
            return value != null
                && value != "." && value != ".."
                && value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        private void GenerateTempData(string path, string imei, string pNum, string pTotal, string imgtime, string imglatlng, string data)
        {
            XDocument doc = null;
            XElement root = null;
            XElement item = null;         

            try
            {
                //基本结构
                if (!File.Exists(path))
                {
                    root = new XElement("Root",
                        new XAttribute("Total", pTotal),
                        new XAttribute("Time", imgtime),
                        new XAttribute("LatLng",imglatlng),
                        new XAttribute("IMEI", imei));
                    doc = new XDocument(new XDeclaration("1.0", "utf-8", "no"),root);                    
                }
                else
                {
                    doc = XDocument.Load(path);
                    root = doc.Root;
                }


                // A packet number seen again replaces its earlier item, so the last copy wins.
                IEnumerable<XElement> elements = from ele in root.Descendants("Item") where ele.Attribute("ID").Value == pNum select ele;
                if (elements.Count() > 0)
                {
                    foreach (var ele in elements)
                    {
                        ele.Remove();
                    }
                }

                item = new XElement("Item",
                            new XAttribute("ID", pNum),data);
                root.Add(item);
                // The file is saved after every packet so state carries across calls; on any
                // exception the error is logged and this packet is not stored.
                root.Save(path);
            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Turns every XML in the folder into a picture; each one is deleted in the process, so
        /// none is assembled twice.
        /// </summary>
        private void HandleBeforePicture(string path)
        {
            try
            {
                DirectoryInfo d = new DirectoryInfo(path);
                FileInfo[] fs = d.GetFiles("*.xml");
                foreach (var f in fs)
                {
                    GeneratePicture(f.FullName);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        private void GeneratePicture(string path)
        {
            try
            {
                XDocument doc = XDocument.Load(path);
                XElement root = doc.Root;

                var pTotal = Convert.ToInt32(root.Attribute("Total").Value);
                var imgtime = root.Attribute("Time").Value;
                var imglatlng = root.Attribute("LatLng").Value;
                var imei = root.Attribute("IMEI").Value;
                // Maps the numeric packet ID to its hex chunk.
                var ele = root.Elements().OrderBy(a => a.Attribute("ID").Value).ToDictionary(a => Convert.ToInt32(a.Attribute("ID").Value), a => a.Value);
                // Unless some packet numbered above 6 exists, no image is written and the XML is
                // just deleted.
                if (ele.Keys.Any(a => a > 6))
                {
                    StringBuilder strb = new StringBuilder();
                    String strPadding = null;
                    for (int i = 1; i <= pTotal; i++)
                    {
                        if (ele.ContainsKey(i))
                        {
                            strb.Append(ele[i]);
                            strPadding = ele[i];                            
                        }
                        else
                        {
                            // Gaps are filled in: missing packets 1 to 6 take Utils.PicTitle
                            // entries, and later ones repeat the last chunk present. With a total
                            // of 10 and packets 1-3, 7 and 8 present, packets 4-6 come from
                            // PicTitle and 9 and 10 repeat chunk 8.
                            strb.Append(i > 6 ? strPadding ?? "" : Utils.PicTitle[i - 1]);
                        }
                    }
                    var picDataStr = strb.ToString();
                    // FFD9 is the JPEG end-of-image marker. It is appended when it is not already
                    // last; if it is absent, -1+4 gives 3, which differs from the length.
                    if(picDataStr.LastIndexOf("FFD9")+4!=picDataStr.Length)
                    {
                        picDataStr = picDataStr +"FFD9";
                    }
                    byte[] picData = Utils.HexToByte(picDataStr);

                    MemoryStream stream = new MemoryStream(picData);
                    stream.Position = 0;

                    Image image = Image.FromStream(stream);
                    // The JPEG takes the XML's name with _time_imei_latlng added, e.g. a_b_c.xml
                    // becomes a_b_c_T_I_L.jpg.
                    string imgPath = path.Replace(".xml", string.Format("_{0}_{1}_{2}.jpg", imgtime, imei, imglatlng));
                    try
                    {
                        // The image is saved only if the three fields are valid name segments and
                        // the resulting path stays in the XML's folder.
                        if (IsFileNamePart(imgtime) && IsFileNamePart(imei) && IsFileNamePart(imglatlng)
                            && string.Equals(Path.GetDirectoryName(Path.GetFullPath(imgPath)), Path.GetDirectoryName(Path.GetFullPath(path)), StringComparison.OrdinalIgnoreCase))
                        {
                            image.Save(imgPath, ImageFormat.Jpeg);
                        }
                        else
                        {
                            log.Error("Invalid image name fields in " + path);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                    }
                    image.Dispose();
                    stream.Close();
                }
                // The XML is deleted whether or not an image was written, but only if nothing
                // above threw.
                File.Delete(path);

            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }
        }
    }
}

/*
 * Reassembles a picture that a device sends in numbered packets. AnalyzeData reads each packet's
 * ASCII header fields and stores its payload as hex in one XML file per picture, under a folder
 * per device and month. When the packet number equals the total, it calls GeneratePicture.
 * GeneratePicture joins the stored packets by ID, decodes the hex, saves a JPEG and then deletes
 * the XML. When a picture's XML does not exist yet, every XML already in that folder is passed to
 * GeneratePicture first, so older pictures are written out or discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BELROVEL.Model;
using log4net;
using System.Configuration;
using System.IO;
using BELROVEL.GPSSocketServer.Common;
using System.Drawing;
using System.Xml.Linq;

namespace BELROVEL.AVL09.DV
{
    /// <summary>
    /// Holds no state apart from the logger, so calls share data only through the files on disk.
    /// </summary>
    public class AnalyzeHandle
    {
        private ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 处理图片上传
        /// </summary>
        public void AnalyzeData(tempdata temp)
        {
            int temlen = temp.data_body.Length;
            int index = 0;
            byte[] photoTime, pNum, pTotal;
            photoTime = new byte[5];
            pNum = new byte[3];
            pTotal = new byte[3];
            // Header fields are fixed-width ASCII: a 5-byte photo time at offset 17, a 3-byte
            // packet total at 22 and a 3-byte packet number at 25. data_body must therefore hold
            // at least 28 bytes, or Array.Copy throws.
            Array.Copy(temp.data_body, 17, photoTime, 0, photoTime.Length);
            Array.Copy(temp.data_body, 22, pTotal, 0, pTotal.Length);
            Array.Copy(temp.data_body, 25, pNum, 0, pNum.Length);

            string photoTimeStr = Encoding.ASCII.GetString(photoTime);
            string pTotalStr = Encoding.ASCII.GetString(pTotal);
            string pNumStr = Encoding.ASCII.GetString(pNum);
            byte[] data, imgTimeData, imgLatlngData;
            string imgTime, imgLatlngStr;
            // Only packet "001" carries the 12-byte time at 28 and the 19-byte position at 40, and
            // its payload starts at 59. The test compares padded text, so "1" would not match.
            if (pNumStr == "001")
            {
                imgTimeData = new byte[12];
                imgLatlngData = new byte[19];
                // Both branches drop the last 3 bytes. With 100 bytes, packet 001 copies 38 bytes
                // from 59 and any other packet copies 69 bytes from 28, each ending at offset 96.
                data = new byte[temlen - 62];
                index = 59;
                Array.Copy(temp.data_body, 28, imgTimeData, 0, imgTimeData.Length);
                Array.Copy(temp.data_body, 40, imgLatlngData, 0, imgLatlngData.Length);
                Array.Copy(temp.data_body, index, data, 0, data.Length);
                imgTime = Encoding.ASCII.GetString(imgTimeData).Trim();
                imgLatlngStr = Encoding.ASCII.GetString(imgLatlngData).Trim();
            }
            else
            {
                data = new byte[temlen - 31];
                index = 28;
                Array.Copy(temp.data_body, index, data, 0, data.Length);
                imgTime = "";
                imgLatlngStr = "";
            }
            // The folder is the configured root, then the IMEI, then year and month, with
            // backslashes turned into the platform's separator.
            string path = string.Format("{0}\\{1}\\{2}\\", ConfigurationManager.AppSettings["img"], temp.imei, DateTime.Now.ToString("yyyyMM")).Replace('\\', Path.DirectorySeparatorChar);

            try
            {
                Directory.CreateDirectory(path);
            }
            catch
            {
                // If the configured folder can't be created, an IMG folder under the current
                // directory is used; this path keeps its backslashes.
                path = string.Format("{3}\\{0}\\{1}\\{2}\\", "IMG", temp.imei, DateTime.Now.ToString("yyyyMM"), Directory.GetCurrentDirectory());
                Directory.CreateDirectory(path);
            }

            // There is one XML per picture, keyed by day, photo time and total, so a packet
            // arriving on a later day goes to a new file.
            string xmlpath = string.Format("{0}\\{1}_{2}_{3}.xml", path, DateTime.Now.ToString("yyyyMMdd"), photoTimeStr, pTotalStr).Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(xmlpath))
            {
                // A missing file means a new picture has started here, so the older XML files in
                // the folder are assembled or removed before it is created.
                HandleBeforePicture(path);
            }


            // The payload is kept as uppercase hex without dashes, so bytes FF D8 become "FFD8".
            string dataHex = BitConverter.ToString(data, 0, data.Length).Replace("-", "");


            GenerateTempData(xmlpath, temp.imei, pNumStr, pTotalStr, imgTime, imgLatlngStr, dataHex);

            // The picture is built when the packet numbered as the total arrives, even if earlier
            // packets are missing.
            if (pTotalStr == pNumStr)
            {
                GeneratePicture(xmlpath);
            }
        }


        /// <summary>
        /// 生成临时的XML文件
        /// </summary>
        private void GenerateTempData(string path, string imei, string pNum, string pTotal, string imgtime, string imglatlng, string data)
        {

            XDocument xmldoc = null;
            XElement root = null;
            XElement child = null;
            try
            {
                if (!File.Exists(path))
                {
                    // Root attributes come only from the packet that creates the file; if that
                    // packet is not 001, Time and LatLng stay empty.
                    root = new XElement("Root",
                                  new XAttribute("Total", pTotal),
                                  new XAttribute("Time", imgtime),
                                  new XAttribute("LatLng", imglatlng),
                                  new XAttribute("IMEI", imei));
                    xmldoc = new XDocument(new XDeclaration("1.0", "utf-8", "no"), root);
                }
                else
                {
                    xmldoc = XDocument.Load(path);
                    root = xmldoc.Root;
                }

                // A resent packet replaces the earlier Item with the same ID, which keeps IDs
                // unique for the dictionary in GeneratePicture.
                IEnumerable<XElement> pres = root.Descendants("Item").Where(a => a.Attribute("ID").Value == pNum);
                if (pres.Count() > 0)
                {
                    foreach (XElement xx in pres)
                        xx.Remove();
                }
                child = new XElement("Item", new XAttribute("ID", pNum), data);
                root.Add(child);
                // The whole file is rewritten after each packet; any failure is only logged and
                // that packet is lost.
                root.Save(path);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
        }

        private void HandleBeforePicture(string path)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                // Each XML in the folder is assembled or deleted, including files for pictures
                // whose packets are still arriving.
                FileInfo[] fileInfos = dir.GetFiles("*.xml");
                foreach (var f in fileInfos)
                {
                    GeneratePicture(f.FullName);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
        }
        /// <summary>
        /// 生成图片
        /// </summary>
        private void GeneratePicture(string path)
        {
            try
            {
                XDocument xdoc = XDocument.Load(path);
                XElement root = xdoc.Root;
                int imgCount = Convert.ToInt32(root.Attribute("Total").Value);
                string imgtime = root.Attribute("Time").Value;
                string imgLatlng = root.Attribute("LatLng").Value;
                string imei = root.Attribute("IMEI").Value;
                // Keys are the Item IDs parsed as integers, so "007" becomes 7; the lookups below
                // don't depend on the sort.
                Dictionary<int, string> picStr = root.Elements().OrderBy(a => a.Attribute("ID").Value).ToDictionary(a => Convert.ToInt32(a.Attribute("ID").Value), a => a.Value);
                // A picture with no packet ID above 6 is not drawn, but its XML is still deleted
                // below.
                if (picStr.Keys.Any(a => a > 6))
                {

                    StringBuilder sb = new StringBuilder();
                    string item = null;
                    for (int i = 1; i <= imgCount; i++)
                    {
                        if (picStr.ContainsKey(i))
                        {
                            sb.Append(picStr[i]);
                            item = picStr[i];
                        }
                        else
                        {
                            // A missing packet from 1 to 6 is filled from Utils.PicTitle[i - 1]. A
                            // missing later packet repeats the last present packet, or adds
                            // nothing if none came before it.
                            sb.Append(i > 6 ? item ?? "" : Utils.PicTitle[i - 1]);
                        }
                    }
                    string picHex = sb.ToString();
                    // FFD9 is the JPEG end-of-image marker, and it is appended when the hex
                    // doesn't already end with it.
                    if (picHex.LastIndexOf("FFD9") + 4 != picHex.Length)
                        picHex = picHex + "FFD9";
                    byte[] bytes = Utils.HexToByte(picHex);
                    MemoryStream stream = new MemoryStream(bytes);
                    stream.Position = 0;
                    Image img = Image.FromStream(stream);
                    // The JPEG is saved beside the XML, named after it with the time, IMEI and
                    // position appended.
                    string newpath = path.Replace(".xml", string.Format("_{0}_{1}_{2}.jpg", imgtime, imei, imgLatlng));
                    try
                    {
                        img.Save(newpath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                    }
                    img.Dispose();
                    stream.Close();
                }
                // The XML is deleted whether or not an image was drawn or saved, but this step is
                // skipped if anything above throws, which leaves the XML for a later flush.
                File.Delete(path);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
        }
    }
}

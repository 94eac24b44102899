/*
 * Rebuilds photos that a device sends as numbered text packets, each packet carrying part of a
 * hex-encoded image. Each packet is cut apart at fixed character positions and stored as an Item
 * element in an XML file for that photo, under a folder for the device and month. The XML becomes
 * a JPEG once the packet whose number equals the total arrives. When a packet opens a new XML
 * file, every XML file already in that folder is assembled first, so photos whose last packet
 * never came are still produced.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using BELROVEL.GPSSocketServer.Common;
using BELROVEL.Model;


using log4net;

namespace BELROVEL.AVL08.DU
{
    public class AnalyzeHandle
    {
        ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The body bytes are decoded with the system default code page, and trailing or leading
        /// NUL padding is stripped before parsing.
        /// </summary>
        public void AnalyzeData(tempdata temp)
        {
            // 解析DU数据
            string data = Encoding.Default.GetString(temp.data_body, 0, temp.data_body.Length).Trim('\0');

            HandlePicture(data);
                              
        }

        void HandlePicture(string msg)
        {
            //2015050916581,000000000000000,3653 for 000,000,#FFD8FF.....FFD9
            string devId = "";
            string photoTime = "";
            int pSeq = 0;//包序

            int pTotal = 0;//包总数            

            string data = "";//包内容

            try
            {
                // Fixed layout: characters 2–16 are the device id, 17–21 the photo time, 22–24 the
                // packet total and 25–27 the packet number. Any packet shorter than 28 characters
                // throws and is only logged.
                devId = msg.Substring(2, 15);               
                photoTime = msg.Substring(17, 5);
                pSeq = Convert.ToInt32(msg.Substring(25, 3));
                pTotal = Convert.ToInt32(msg.Substring(22, 3));
                // The payload runs from position 28 up to the first '#', and everything after it
                // is dropped. If there is no '#', IndexOf gives -1, so the length is negative and
                // the call throws.
                data = msg.Substring(28, msg.IndexOf("#") - 28);

                // Both values become folder and file names. They must be a single non-empty name
                // without invalid file-name characters and not "." or "..".
                if (!IsPathSegment(devId) || !IsPathSegment(photoTime))
                {
                    throw new ArgumentException("Invalid device id or photo time in packet.");
                }

                // Gives <img setting>\<devId>\<yyyyMM>\, with backslashes swapped for the platform
                // separator.
                string picPath = string.Format("{0}\\{1}\\{2}\\", ConfigurationManager.AppSettings["img"], devId, DateTime.Now.ToString("yyyyMM")).Replace('\\', Path.DirectorySeparatorChar);

                try
                {
                    Directory.CreateDirectory(picPath);
                }
                catch
                {
                    // Fallback when the configured folder cannot be created. It uses an IMG folder
                    // under the current working directory instead.
                    picPath = string.Format("{3}\\{0}\\{1}\\{2}\\", "IMG", devId, DateTime.Now.ToString("yyyyMM"), Directory.GetCurrentDirectory());
                    Directory.CreateDirectory(picPath);
                }

                // One XML file per photo, named by today's date, the photo time and the packet
                // total. All packets of the same photo therefore land in the same file.
                string path = string.Format("{0}\\{1}_{2}_{3}.xml", picPath, DateTime.Now.ToString("yyyyMMdd"), photoTime, pTotal).Replace('\\', Path.DirectorySeparatorChar);

                // This runs before the new packet is saved, so the current photo's file is not
                // among those assembled.
                if (!File.Exists(path))
                {
                    // 处理之前图片
                    HandleBeforePicture(picPath);
                }

                // 保存XML
                GenerateTempData(path, pSeq, pTotal, data);


                // 检测是否需要合成图片
                if (pSeq == pTotal)//XML完整
                {
                    GeneratePicture(path);

                }

            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// The file-name character check keeps directory separators out.
        /// </summary>
        private static bool IsPathSegment(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "." && name != "..";
        }

        /// <summary>
        /// XML缓存数据文件
        /// </summary>
        /// <param name="pNum">包号</param>
        /// <param name="pTotal">包总数</param>
        /// <param name="data">包数据</param>
        private void GenerateTempData(string path, int pNum, int pTotal, string data)
        {
            XDocument xdoc = null;
            XElement root = null;
            XElement element = null;

            try
            {
                // 是否存在XML
                if (!File.Exists(path))
                {
                    root = new XElement("Root", new XAttribute("Total", pTotal));

                    xdoc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "no"), root
                    );

                }
                else
                {
                    xdoc = XDocument.Load(path);
                    root = xdoc.Root;
                }

                // A packet number already stored is replaced rather than duplicated. A resent
                // packet therefore overwrites the older copy.
                IEnumerable<XElement> elements = root.Descendants("Item").Where(a => a.Attribute("ID").Value == pNum.ToString());

                if (elements.Count() > 0)
                {
                    // 删除
                    foreach (var re in elements) re.Remove();
                }

                element = new XElement("Item", new XAttribute("ID", pNum), data);

                // 添加节点
                root.Add(element);

                root.Save(path);
            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }

        }

        /// <summary>
        /// 生成之前图片
        /// </summary>
        /// <param name="path"></param>
        private void HandleBeforePicture(string path)
        {
            try
            {
                DirectoryInfo Dinfo = new DirectoryInfo(path);

                // Every XML left in the folder is treated as an unfinished photo and assembled or
                // discarded.
                FileInfo[] Finfo = Dinfo.GetFiles("*.xml");                

                foreach (FileInfo fNextFile in Finfo)
                    GeneratePicture(fNextFile.FullName);                    
            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }

        }

        /// <summary>
        /// 合成图片
        /// </summary>
        /// <param name="path"></param>
        private void GeneratePicture(string path)
        {
            try
            {
                XDocument xdoc = XDocument.Load(path);
                XElement root = xdoc.Root;

                int pTotal =Convert.ToInt32(root.Attribute("Total").Value);

                // IDs become dictionary keys. Two Items with the same ID make ToDictionary throw,
                // and the XML is then kept.
                Dictionary<int, string> items = root.Elements().OrderBy(a=>a.Attribute("ID").Value).ToDictionary(a => Convert.ToInt32(a.Attribute("ID").Value), a => a.Value);
                 
                // An image is built only if some packet numbered above 6 exists. Otherwise the
                // file is simply deleted.
                if(items.Keys.Any(a=>a>6))
                {
                    StringBuilder builder = new StringBuilder();
                    string lastpage = null;
                    for(int i=1;i<=pTotal;i++)
                    {
                        if(items.ContainsKey(i))
                        {
                            builder.Append(items[i]);
                            lastpage = items[i];
                        }
                        else
                        {
                            // Missing packets 1–6 come from Utils.PicTitle[i-1]. A missing later
                            // packet repeats the last packet seen. For example, with total 10 and
                            // packets 1–5, 7, 9 and 10, slot 6 takes PicTitle[5] and slot 8 takes
                            // a copy of packet 7.
                            builder.Append(i>6?lastpage ?? "" : Utils.PicTitle[i-1]);
                        }
                    }

                    string xx = builder.ToString();
                    // FFD9 is the JPEG end-of-image marker. It is appended unless the string
                    // already ends with it, and the -1 from a missing marker also leads to
                    // appending.
                    if (xx.LastIndexOf("FFD9") + 4 != xx.Length)
                    {
                        xx += "FFD9";
                    }

                    #region 保存图片
                    byte[] result = Utils.HexToByte(xx);
                    MemoryStream ms = new MemoryStream(result);
                    ms.Position = 0;
                    Image image = Image.FromStream(ms);

                   
                    // Uses a 12-hour hhmmss stamp, so the JPEG sits next to the XML with the same
                    // base name.
                    string filePath = path.Replace(".xml", string.Format("_{0}.jpg", DateTime.Now.ToString("hhmmss")));

                    try
                    {
                        image.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch(Exception ex)
                    {
                        log.Error(ex.Message);
                    }

                    image.Dispose();
                    ms.Close();

                    #endregion
                }

                // The XML is deleted only when no exception occurred. If decoding fails, the file
                // stays and is retried by the next folder sweep.
                File.Delete(path);
            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }
        }
    }
}

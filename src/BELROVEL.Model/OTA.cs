/*
 * Reads over-the-air upgrade package details from XML files kept in the folder named by the "ota"
 * app setting, one file per type name. Each method builds the path again and loads the whole file
 * fresh on every call, so nothing is cached between calls. The methods read attributes of the root
 * "Bin" element or of its packageitem/item children. The first group reads "<type>.xml" and the
 * second reads "<type>.bin.xml". A missing file, element or attribute raises an exception rather
 * than returning null.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Xml.Linq;

namespace BELROVEL.Model
{
    public class OTA
    {
        #region 声光报警器

        /// <summary>
        /// 取得升级包数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string packagenumber(string type)
        {
            // The setting and type are joined with a backslash: setting C:\ota and type "A1" give
            // C:\ota\A1.xml. If the setting is missing, the folder part is empty.
            string path = string.Format("{0}\\{1}.xml", ConfigurationManager.AppSettings["ota"], type);
            XDocument doc = XDocument.Load(path);
            string packagenumber = doc.Elements("Bin").First().Attribute("packagenumber").Value;
            return packagenumber;
        }
        public static string version(string type)
        {
            string path = string.Format("{0}\\{1}.xml", ConfigurationManager.AppSettings["ota"], type);
            XDocument doc = XDocument.Load(path);
            string version = doc.Elements("Bin").First().Attribute("version").Value;
            return version;
        }

        /// <summary>
        /// The parameter has the same name as the method. It only picks the file; the returned
        /// value is the file's own type attribute, which may differ from it.
        /// </summary>
        public static string type(string type)
        {
            string path = string.Format("{0}\\{1}.xml", ConfigurationManager.AppSettings["ota"], type);
            XDocument doc = XDocument.Load(path);
            string typename = doc.Elements("Bin").First().Attribute("type").Value;
            return typename;
        }

        public OTA.PackageItem packageitem { get; set; }
        public static string PackageItemData(string type, string number)
        {
            string path = string.Format("{0}\\{1}.xml", ConfigurationManager.AppSettings["ota"], type);
            XDocument doc = XDocument.Load(path);
            // itemid is matched by exact string equality, so "01" does not match "1". When itemids
            // repeat, the first match wins. An earlier item without an itemid attribute throws.
            string itemdata = doc.Elements("Bin").Elements("packageitem").Elements("item").Where(t => t.Attribute("itemid").Value == number).First().Attribute("itemdata").Value;
            return itemdata;
        }

        public class PackageItem
        {
            public string itemid { get; set; }
            public string itemdata { get; set; }
        }

        #endregion


        #region  声光报警器  BIN

        /// <summary>
        /// 取得升级包数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string packagenumberBin(string type)
        {
            // Same layout as above but on a separate file: type "A1" gives C:\ota\A1.bin.xml, so
            // both files can exist for one type.
            string path = string.Format("{0}\\{1}.bin.xml", ConfigurationManager.AppSettings["ota"], type);
            XDocument doc = XDocument.Load(path);
            string packagenumber = doc.Elements("Bin").First().Attribute("packagenumber").Value;
            return packagenumber;
        }


        public static string versionBin(string type)
        {
            string path = string.Format("{0}\\{1}.bin.xml", ConfigurationManager.AppSettings["ota"], type);
            XDocument doc = XDocument.Load(path);
            string version = doc.Elements("Bin").First().Attribute("version").Value;
            return version;
        }

        public static string PackageItemDataBin(string type, string number)
        {
            string path = string.Format("{0}\\{1}.bin.xml", ConfigurationManager.AppSettings["ota"], type);
            XDocument doc = XDocument.Load(path);
            // Same item lookup as PackageItemData, with the same matching rules, but run against
            // the .bin.xml file.
            string itemdata = doc.Elements("Bin").Elements("packageitem").Elements("item").Where(t => t.Attribute("itemid").Value == number).First().Attribute("itemdata").Value;
            return itemdata;
        }
        #endregion
    }
}

using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace BELROVEL.OTA
{
    public class ResourceManager : ResourceBase
    {
        public bool IsExistFirmware(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            if (System.IO.File.Exists(fileName))
                return true;
            return false;
        }

        public string GetFirmwareVision(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string vision = doc.Elements("Bin").First().Attribute("version").Value;
            return vision;
        }

        public string GetFirmwareTotalPackage(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string vision = doc.Elements("Bin").First().Attribute("packagenumber").Value;
            return vision;
        }

        public string GetFirmwareItem(string terminalType, string itemID)
        {
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string vision = doc.Elements("Bin").Elements("packageitem").Elements("item").Where(t=>t.Attribute("itemid").Value==itemID).First().Attribute("itemdata").Value;
            return vision;
        }

        public bool IsExistConfiguration(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            if (System.IO.File.Exists(fileName))
                return true;
            return false;
        }

        public string GetConfigurationVision(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string vision = doc.Elements("Bin").First().Attribute("version").Value;
            return vision;
        }

        public string GetConfigurationTotalPackage(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string vision = doc.Elements("Bin").First().Attribute("packagenumber").Value;
            return vision;
        }

        public string GetConfigurationItem(string terminalType, string itemID)
        {
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string vision = doc.Elements("Bin").Elements("packageitem").Elements("item").Where(t=>t.Attribute("itemid").Value==itemID).First().Attribute("itemdata").Value;
            return vision;
        }

        private static XDocument LoadDocument(string fileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                return XDocument.Load(reader);
            }
        }
  
    }
}

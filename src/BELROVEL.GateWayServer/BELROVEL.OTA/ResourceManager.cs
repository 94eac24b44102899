/*
 * Serves firmware and configuration data for a terminal type from XML files in the folder given by
 * ResourcePath. Firmware is read from {type}.xml and configuration from {type}.bin.xml. Each
 * getter rebuilds the path and reloads the whole file through LoadDocument, so nothing is cached
 * between calls. A missing file makes the load throw, which is why the IsExist methods exist to
 * check first.
 */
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
            // With ResourcePath C:\ota and type T1 this gives C:\ota\T1.xml, using a literal
            // backslash as the separator.
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            if (File.Exists(fileName))
                return true;
            return false;
        }

        public string GetFirmwareVersion(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            // On a document, Elements yields only the root, so the root must be named Bin; a
            // missing version attribute throws, and the text is returned unparsed.
            string version = doc.Elements("Bin").First().Attribute("version").Value;
            return version;
        }

        public string GetFirmwareTotalPackage(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string packageNumber = doc.Elements("Bin").First().Attribute("packagenumber").Value;
            return packageNumber;
        }

        public string GetFirmwareItem(string terminalType, string itemID)
        {
            string fileName = string.Format(@"{0}\{1}.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            // Takes the first item under Bin/packageitem whose itemid equals itemID exactly
            // (case-sensitive); no match, or any item without itemid, throws.
            string itemData = doc.Elements("Bin").Elements("packageitem").Elements("item").Where(t=>t.Attribute("itemid").Value==itemID).First().Attribute("itemdata").Value;
            return itemData;
        }

        public bool IsExistConfiguration(string terminalType)
        {
            // Same layout as firmware, but the name adds .bin, e.g. T1.bin.xml.
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            if (File.Exists(fileName))
                return true;
            return false;
        }

        public string GetConfigurationVersion(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string version = doc.Elements("Bin").First().Attribute("version").Value;
            return version;
        }

        public string GetConfigurationTotalPackage(string terminalType)
        {
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string packageNumber = doc.Elements("Bin").First().Attribute("packagenumber").Value;
            return packageNumber;
        }

        public string GetConfigurationItem(string terminalType, string itemID)
        {
            string fileName = string.Format(@"{0}\{1}.bin.xml", ResourcePath, terminalType);
            XDocument doc = LoadDocument(fileName);
            string itemData = doc.Elements("Bin").Elements("packageitem").Elements("item").Where(t=>t.Attribute("itemid").Value==itemID).First().Attribute("itemdata").Value;
            return itemData;
        }

        private static XDocument LoadDocument(string fileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are parsed, while the null XmlResolver keeps external references from being
            // fetched.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            // The reader closes the file once Load has read it fully.
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                return XDocument.Load(reader);
            }
        }
  
    }
}

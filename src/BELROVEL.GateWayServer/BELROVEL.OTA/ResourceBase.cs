/*
 * Reads the "ota" app setting as the folder holding OTA resource files, throwing
 * InvalidOperationException when the setting is missing or empty.
 */
using System;
using System.Configuration;
namespace BELROVEL.OTA
{
    public class ResourceBase
    {
        public string ResourcePath
        {
            get
            {
                if (ConfigurationManager.AppSettings["ota"] == null || string.IsNullOrEmpty(ConfigurationManager.AppSettings["ota"]))
                    throw new InvalidOperationException("The 'ota' connection string does not exist or is empty");
                return ConfigurationManager.AppSettings["ota"];
            }
        }
    }
}

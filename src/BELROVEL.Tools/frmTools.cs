/*
 * Reads and writes settings in the service's XML configuration file beside this executable, and
 * starts two helper programs. Each Get/Set pair loads the file fresh, walks a fixed element path,
 * and reads or overwrites one attribute. Every setter saves the whole document, so the Save button
 * rewrites the file once per setting, in order. Read fills the controls from the file and Save
 * writes them back in the same groups. The two launch buttons each keep one Process object and
 * start it again only after it has exited.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Diagnostics; 

namespace BELROVEL.Tools
{
    public partial class frmTools : Form
    {
        /// <summary>
        /// Stays null until the first OTA click; after that the same object is reused for every
        /// later start.
        /// </summary>
        Process ota_process;
        Process upgrade_process;
        /// <summary>
        /// Only a file name, joined with Application.StartupPath below, so it is found next to the
        /// running executable whatever the current directory is.
        /// </summary>
        string configfile = "BELROVEL.SocketService.exe.config";

        public frmTools()
        {
            InitializeComponent();
        }
        private void btnRead_Click(object sender, EventArgs e)
        {
            GetAppSettingsValue("");
        }

        #region  AppSettings
        /// <summary>
        /// 应用程序配置文件读取操作
        /// </summary>
        /// <param name="key">键</param> 
        private string GetAppSettingsValue(string key)
        {
            string configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            XDocument XDoc = XDocument.Load(configpath);
            // Single throws InvalidOperationException when no add element has this key or when two
            // or more do; an add element without a key attribute makes Attribute return null, so
            // reading Value throws NullReferenceException.
            var element = (from ele in XDoc.Elements("configuration").Elements("appSettings").Elements("add")
                           where ele.Attribute("key").Value == key
                           select ele).Single();
            // A matching entry without a value attribute fails here with a null reference rather
            // than returning an empty string.
            string value = element.Attribute("value").Value;
            return value;
        }
        /// <summary>
        /// Changes only an existing entry and never adds a missing key; the lookup follows the same
        /// rules as the getter, so it throws under the same conditions.
        /// </summary>
        private void SetAppSettingsValue(string key, string value)
        {
            string configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            XDocument XDoc = XDocument.Load(configpath);
            var element = (from ele in XDoc.Elements("configuration").Elements("appSettings").Elements("add")
                           where ele.Attribute("key").Value == key
                           select ele).Single();
            element.Attribute("value").Value = value;
            // Saves the whole reloaded document; because it was loaded without whitespace options,
            // the saved file may be reformatted, while its elements and attributes keep their
            // content.
            XDoc.Save(configpath);
        }
        #endregion       

        #region  ConnectionStrings
        /// <summary>
        /// Matches connection strings on the name attribute and returns the connectionString
        /// attribute, with the same Single rules as the appSettings lookup.
        /// </summary>
        private string GetConnectionStringsValue(string key)
        {
            string configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            XDocument XDoc = XDocument.Load(configpath);
            var element = (from ele in XDoc.Elements("configuration").Elements("connectionStrings").Elements("add")
                           where ele.Attribute("name").Value == key
                           select ele).Single();
            string value = element.Attribute("connectionString").Value;
            return value;
        }
        private void SetConnectionStringsValue(string key, string value)
        {
            string configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            XDocument XDoc = XDocument.Load(configpath);
            var element = (from ele in XDoc.Elements("configuration").Elements("connectionStrings").Elements("add")
                           where ele.Attribute("name").Value == key
                           select ele).Single();
            element.Attribute("connectionString").Value = value;
            XDoc.Save(configpath);
        }
        #endregion

        #region  SocketFrameworkServer Elements
        private string GetSocketFrameworkServer(string key)
        {
            string configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            XDocument XDoc = XDocument.Load(configpath);
            // First takes the first server element and ignores any others, and it throws if none
            // exists; the key here names an attribute on that element, not an entry.
            var element = (from ele in XDoc.Elements("configuration").Elements("socketFramework").Elements("servers").Elements("server")
                           select ele).First();
            // An attribute name not present on the server element gives a null attribute, so Value
            // throws.
            string value = element.Attribute(key).Value;
            return value;
        }
        private void SetSocketFrameworkServer(string key, string value)
        {
            var configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            var XDoc = XDocument.Load(configpath);
            var element = (from ele in XDoc.Elements("configuration").Elements("socketFramework").Elements("servers").Elements("server")
                           select ele).First();
            element.Attribute(key).Value = value;
            XDoc.Save(configpath);
        }
        #endregion

        #region  endpoint
        private string GetEndpoint(string key)
        {
            string configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            XDocument XDoc = XDocument.Load(configpath);
            // Endpoints are gathered across every service element, so the contract must appear on
            // exactly one endpoint in the whole file for Single to succeed.
            var element = (from ele in XDoc.Elements("configuration").Elements("system.serviceModel").Elements("services").Elements("service").Elements("endpoint")
                           where ele.Attribute("contract").Value == key
                           select ele).Single();
            string value = element.Attribute("address").Value;
            return value;
        }
        private void SetEndpoint(string key, string value)
        {
            var configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            var XDoc = XDocument.Load(configpath);
            var element = (from ele in XDoc.Elements("configuration").Elements("system.serviceModel").Elements("services").Elements("service").Elements("endpoint")
                           where ele.Attribute("contract").Value == key
                           select ele).Single();
            element.Attribute("address").Value = value;
            XDoc.Save(configpath);
        }
        #endregion

        #region  baseAddress
        private string GetBaseAddress()
        {
            string configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            XDocument XDoc = XDocument.Load(configpath);
            // Uses the first baseAddresses entry found under any service host and skips the rest.
            var element = (from ele in XDoc.Elements("configuration").Elements("system.serviceModel").Elements("services").Elements("service").Elements("host").Elements("baseAddresses").Elements("add")
                           select ele).First();
            string value = element.Attribute("baseAddress").Value;
            return value;
        }
        private void SetBaseAddress(string value)
        {
            var configpath = string.Format("{0}\\{1}", Application.StartupPath, configfile);
            var XDoc = XDocument.Load(configpath);
            var element = (from ele in XDoc.Elements("configuration").Elements("system.serviceModel").Elements("services").Elements("service").Elements("host").Elements("baseAddresses").Elements("add")
                           select ele).First();
            element.Attribute("baseAddress").Value = value;
            XDoc.Save(configpath);
        }
        #endregion

        /// <summary>
        /// Fills the controls in order; if any lookup throws, the controls set before the failure
        /// show new values and the rest keep their previous text, and only the exception message is
        /// shown.
        /// </summary>
        private void tsb_Read_Click(object sender, EventArgs e)
        {
            try
            {
                txt_OTAFile.Text = GetAppSettingsValue("ota");
                txt_Picture.Text = GetAppSettingsValue("img");
                // Only the exact string "1" ticks the box; "0", "true" or any other text leaves it
                // unticked.
                if (GetAppSettingsValue("isoriginal").Equals("1"))
                {
                    chk_Isoriginal.Checked = true;
                }
                else
                {
                    chk_Isoriginal.Checked = false;
                }
                if (GetAppSettingsValue("isUPG").Equals("1"))
                {
                    chk_IsUPG.Checked = true;
                }
                else
                {
                    chk_IsUPG.Checked = false;
                }

                txt_ConnectionStrings.Text = GetConnectionStringsValue("DB");

                txt_Port.Text = GetSocketFrameworkServer("port");
                txt_MaxConnectionNumber.Text = GetSocketFrameworkServer("maxConnectionNumber");
                txt_ReceiveBufferSize.Text = GetSocketFrameworkServer("receiveBufferSize");
                txt_SendBufferSize.Text = GetSocketFrameworkServer("sendBufferSize");
                txt_ClearIdleSessionInterval.Text = GetSocketFrameworkServer("clearIdleSessionInterval");
                txt_CommandAssembly.Text = GetSocketFrameworkServer("commandAssembly");
                // Convert.ToBoolean accepts "true" or "false" in any letter case; other text
                // throws FormatException, which the catch below reports.
                if (Convert.ToBoolean(GetSocketFrameworkServer("clearIdleSession")))
                    chk_ClearIdleSession.Checked = true;
                else
                    chk_ClearIdleSession.Checked = false;

                // The contract name must match the one passed to SetEndpoint in the Save handler,
                // or the two would touch different endpoints.
                txt_Endpoint.Text = GetEndpoint("BELROVEL.Contracts.IDown");
                txt_BaseAddress.Text = GetBaseAddress();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Each setter loads and saves the file on its own, so an exception midway leaves the
        /// earlier settings written and the later ones unchanged. Text is stored as typed, with no
        /// checks, so a port of "abc" is saved as is.
        /// </summary>
        private void tsb_Save_Click(object sender, EventArgs e)
        {
            try
            {
                SetAppSettingsValue("ota", txt_OTAFile.Text);
                SetAppSettingsValue("img", txt_Picture.Text);
                // Writes "1" or "0", the only pair the Read handler maps back to a checkbox state.
                if (chk_Isoriginal.Checked)
                    SetAppSettingsValue("isoriginal", "1");
                else
                    SetAppSettingsValue("isoriginal", "0");
                if (chk_IsUPG.Checked)
                    SetAppSettingsValue("isUPG", "1");
                else
                    SetAppSettingsValue("isUPG", "0");

                SetConnectionStringsValue("DB", txt_ConnectionStrings.Text);

                SetSocketFrameworkServer("port", txt_Port.Text);
                SetSocketFrameworkServer("maxConnectionNumber", txt_MaxConnectionNumber.Text);
                SetSocketFrameworkServer("receiveBufferSize", txt_ReceiveBufferSize.Text);
                SetSocketFrameworkServer("sendBufferSize", txt_SendBufferSize.Text);
                SetSocketFrameworkServer("clearIdleSessionInterval", txt_ClearIdleSessionInterval.Text);
                SetSocketFrameworkServer("commandAssembly", txt_CommandAssembly.Text);
                // Writes lowercase "true"/"false" so that Convert.ToBoolean in the Read handler
                // can parse it.
                if (chk_ClearIdleSession.Checked)
                    SetSocketFrameworkServer("clearIdleSession", "true");
                else
                    SetSocketFrameworkServer("clearIdleSession", "false");

                SetEndpoint("BELROVEL.Contracts.IDown", txt_Endpoint.Text);
                SetBaseAddress(txt_BaseAddress.Text);

                MessageBox.Show("Saved Successfully!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void btn_OTAFile_Click(object sender, EventArgs e)
        {
            // Picks a folder, not a file; if the dialog is cancelled, the text box keeps its
            // current value.
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
                txt_OTAFile.Text = folder.SelectedPath;
        }
        private void btn_Picture_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
                txt_Picture.Text = folder.SelectedPath;
        }

        /// <summary>
        /// The first click creates and starts the process. Later clicks start it again only after
        /// it has exited, so this form never runs two copies at once, and clicks while it is still
        /// running do nothing.
        /// </summary>
        private void tsb_OTA_Click(object sender, EventArgs e)
        {
            if (ota_process == null)
            {
                ota_process = new Process();
                ota_process.StartInfo.FileName = "BELROVEL.OTA.exe";
                ota_process.Start();
            }
            else if (ota_process.HasExited)
            {
                // Starting the same Process object again reuses its existing StartInfo, so the
                // file name is not set a second time.
                ota_process.Start();
            }
        }
        /// <summary>
        /// Follows the same single-instance pattern as the OTA button, using its own Process field.
        /// </summary>
        private void tsb_Upgrade_Click(object sender, EventArgs e)
        {
            if (upgrade_process == null)
            {
                upgrade_process = new Process();
                upgrade_process.StartInfo.FileName = "BELROVEL.Upgrade.exe";
                upgrade_process.Start();
            }
            else if (upgrade_process.HasExited)
            {
                upgrade_process.Start();
            }
        }
    }
}

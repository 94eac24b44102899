/*
 * Turns a firmware file into an OTA upgrade XML. Clicking Generate makes an OTA_Files folder under
 * the application's start folder. GeneratePackage then cuts the chosen file into 2048-byte records
 * and stores them in list_package, and GeneratePKXML writes that list out as XML. The two must run
 * in that order, because list_package is the only state they share. The progress bar and the log
 * box report each step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using BELROVEL.OTA.ConfigurationTools.Properties;
using BELROVEL.Common;


namespace BELROVEL.OTA.ConfigurationTools
{
    public partial class ConfigurationToolsForm : Form
    {
        public class PackageItem
        {
            public string itemid { get; set; }
            public string itemdata { get; set; }
        }

        /// <summary>
        /// Rebuilt on each GeneratePackage run and read by GeneratePKXML, so it holds only the most
        /// recent file's records.
        /// </summary>
        List<PackageItem> list_package = new List<PackageItem>();

        public ConfigurationToolsForm()
        {
            InitializeComponent();
        }

        private void btn_File_Click(object sender, EventArgs e)
        {
            #region 文件选择
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "bin";
            openFileDialog.Filter = "*.bin|*.bin|*.*|*.*";
            // The preset name does not match the .bin filter, so the dialog starts with the filter
            // and the suggested name disagreeing.
            openFileDialog.FileName = "config.xml";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txt_File.Text = openFileDialog.FileName;
                rtxt_Log.Invoke(new MethodInvoker(delegate
                {
                    rtxt_Log.AppendText(string.Format("{0}{1}\r\n", " --> ", " Open OTA File"));
                }));
            }
            #endregion
        }

        private void btn_Generate_Click(object sender, EventArgs e)
        {
            //清空进度条的值
            pb_Show.Invoke(new MethodInvoker(delegate
            {
                pb_Show.Value = 0;
            }));
            if (!string.IsNullOrEmpty(txt_File.Text))
            {
                // Output goes to a fixed folder beside the executable, not beside the input file.
                string otafile_path = string.Format("{0}\\{1}", Application.StartupPath, "OTA_Files");
                if (!Directory.Exists(otafile_path))
                {
                    Directory.CreateDirectory(otafile_path);
                }
                GeneratePackage(txt_File.Text);
                // Empty Type and Version fall back to "AVL" and "1.0". With IsBin ticked, Type
                // "AVL" gives the file name "AVL.bin.xml"; unticked it gives "AVL.xml".
                GeneratePKXML(txt_Type.Text == "" ? "AVL" : txt_Type.Text, txt_Version.Text == "" ? "1.0" : txt_Version.Text, string.Format("{0}\\{1}{2}.xml", otafile_path, txt_Type.Text == "" ? "AVL" : txt_Type.Text, chk_isBin.Checked ? ".bin" : ""));
            }
            // The bar is set to full even when no file was chosen or nothing was written.
            pb_Show.Invoke(new MethodInvoker(delegate
            {
                pb_Show.Value = pb_Show.Maximum;
            }));

        }

        /// <summary>
        /// The bar wraps instead of stopping at its maximum. With Maximum 100 and Value 98, adding
        /// 2 reaches 100, which is not below the maximum, so Value drops to 18.
        /// </summary>
        private void SetProgressBar(int pb)
        {
            int sum = pb_Show.Value + pb;
            int max = pb_Show.Maximum;
            if (sum < max)
            {
                pb_Show.Invoke(new MethodInvoker(delegate
                {
                    pb_Show.Value = pb_Show.Value + pb;
                }));
            }
            else
            {
                pb_Show.Invoke(new MethodInvoker(delegate
                {
                    pb_Show.Value = pb_Show.Value - 80;
                }));
            }
        }

        private void picb_Clear_Click(object sender, EventArgs e)
        {
            rtxt_Log.Clear();
        }

        private void rtxt_Log_TextChanged(object sender, EventArgs e)
        {
            // AppendText leaves the caret at the end, so this keeps the latest log line in view.
            rtxt_Log.ScrollToCaret();
        }

        #region 生成.bin文件，并保存可用OTA升级的xml文件
        private void GeneratePackage(string filePath)
        {
            list_package = new List<PackageItem>();
            // An open or read failure here is not caught in this method and reaches the click
            // handler.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                byte[] byData = new byte[2048];
                int r = 0;
                // The loop has no upper bound and ends only when Read returns 0. An empty file
                // therefore adds no records, and GeneratePKXML then writes nothing.
                for (int packageIndex = 1; ; packageIndex++)
                {
                    // The record prefix is built from the text "@" plus a three-digit index, such
                    // as "@001". From index 1000 the number has four digits.
                    string itemid = CRC.ToHexString(Encoding.ASCII.GetBytes(string.Format("@{0}", packageIndex.ToString("000"))));
                    r = fs.Read(byData, 0, byData.Length);
                    if (r <= 0)
                    {
                        break;
                    }

                    string itemdata = CRC.ToHexString(byData.Take(r).ToArray());
                    // This assumes ToHexString emits two characters per byte, so l equals the
                    // bytes read (r).
                    int l = itemdata.Length / 2;
                    // Two-byte big-endian length. A full chunk of 2048 gives 8 and 0, so "0800"; a
                    // 100-byte tail gives "0064".
                    string len = (Convert.ToInt16(l / 256).ToString("X2")) + (Convert.ToInt16(l - (l / 256) * 256).ToString("X2"));
                    // The CRC is computed over the hex text, not the raw bytes, and the result's
                    // ASCII plus "#" is then hex-encoded.
                    string HEX_CRC = CRC.ToHexString(Encoding.ASCII.GetBytes(string.Format("{0}#", CRC.GetCRC(itemdata))));

                    StringBuilder sb = new StringBuilder();
                    // Record layout: prefix, length, data, CRC text, in that order.
                    sb.Append(itemid).Append(len).Append(itemdata).Append(HEX_CRC);
                    list_package.Add(new PackageItem()
                    {
                        itemid = packageIndex.ToString("000"),
                        itemdata = sb.ToString()
                    });
                    rtxt_Log.Invoke(new MethodInvoker(delegate
                    {
                        rtxt_Log.AppendText(string.Format("{0}{1} {2}\r\n", " --> ", packageIndex.ToString("000"), "Package Item"));
                    }));
                    SetProgressBar(2);
                }
            }
        }

        private void GeneratePKXML(string type, string version, string xmlPath)
        {
            // With no records, no file is written and nothing is logged.
            if (list_package.Count > 0)
            {
                try
                {
                    XDocument document = new XDocument();
                    document.Declaration = new XDeclaration("1.0", "utf-8", "Upgrade package");
                    #region Xml标签

                    // The result is <Bin type version packagenumber><packageitem><item itemid
                    // itemdata/>…</packageitem></Bin>, with packagenumber equal to the record
                    // count.
                    document.Add(new XElement("Bin"));
                    document.Element("Bin").Add
                        (
                            new XAttribute("type", type),
                            new XAttribute("version", version),
                            new XAttribute("packagenumber", list_package.Count.ToString()),
                            new XElement("packageitem")
                        );
                    document.Element("Bin").Element("packageitem").Add
                        (
                            from q in list_package select new XElement("item", new XAttribute("itemid", q.itemid), new XAttribute("itemdata", q.itemdata))
                        );
                    document.Save(xmlPath);
                    rtxt_Log.Invoke(new MethodInvoker(delegate
                    {
                        rtxt_Log.AppendText(string.Format("{0}{1}\r\n", " --> ", "Finish!"));
                    }));

                    #endregion
                }
                catch (Exception ex)
                {
                    rtxt_Log.Invoke(new MethodInvoker(delegate
                    {
                        rtxt_Log.AppendText(string.Format("{0}{1}\r\n", " --> ", ex.Message));
                    }));
                }
            }
        }
        #endregion

    }
}

namespace BELROVEL.OTA.ConfigurationTools
{
    partial class ConfigurationToolsForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_File;
        private System.Windows.Forms.TextBox txt_File;
        private System.Windows.Forms.ProgressBar pb_Show;
        private System.Windows.Forms.RichTextBox rtxt_Log;
        private System.Windows.Forms.Button btn_Generate;
        private System.Windows.Forms.PictureBox picb_Clear;
        private System.Windows.Forms.Label lbl_Type;
        private System.Windows.Forms.TextBox txt_Type;
        private System.Windows.Forms.TextBox txt_Version;
        private System.Windows.Forms.Label lbl__Version;
        private System.Windows.Forms.CheckBox chk_isBin;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationToolsForm));
            btn_File = new System.Windows.Forms.Button();
            txt_File = new System.Windows.Forms.TextBox();
            pb_Show = new System.Windows.Forms.ProgressBar();
            rtxt_Log = new System.Windows.Forms.RichTextBox();
            btn_Generate = new System.Windows.Forms.Button();
            picb_Clear = new System.Windows.Forms.PictureBox();
            lbl_Type = new System.Windows.Forms.Label();
            txt_Type = new System.Windows.Forms.TextBox();
            txt_Version = new System.Windows.Forms.TextBox();
            lbl__Version = new System.Windows.Forms.Label();
            chk_isBin = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(picb_Clear)).BeginInit();
            SuspendLayout();
            // 
            // btn_File
            // 
            btn_File.Location = new System.Drawing.Point(293, 39);
            btn_File.Name = "btn_File";
            btn_File.Size = new System.Drawing.Size(31, 23);
            btn_File.TabIndex = 0;
            btn_File.Text = "...";
            btn_File.UseVisualStyleBackColor = true;
            btn_File.Click += new System.EventHandler(btn_File_Click);
            // 
            // txt_File
            // 
            txt_File.Location = new System.Drawing.Point(12, 41);
            txt_File.Name = "txt_File";
            txt_File.Size = new System.Drawing.Size(275, 21);
            txt_File.TabIndex = 1;
            // 
            // pb_Show
            // 
            pb_Show.Dock = System.Windows.Forms.DockStyle.Bottom;
            pb_Show.Location = new System.Drawing.Point(0, 298);
            pb_Show.Name = "pb_Show";
            pb_Show.Size = new System.Drawing.Size(336, 11);
            pb_Show.TabIndex = 2;
            // 
            // rtxt_Log
            // 
            rtxt_Log.Dock = System.Windows.Forms.DockStyle.Bottom;
            rtxt_Log.Location = new System.Drawing.Point(0, 97);
            rtxt_Log.Name = "rtxt_Log";
            rtxt_Log.Size = new System.Drawing.Size(336, 201);
            rtxt_Log.TabIndex = 3;
            rtxt_Log.Text = "";
            rtxt_Log.TextChanged += new System.EventHandler(rtxt_Log_TextChanged);
            // 
            // btn_Generate
            // 
            btn_Generate.Location = new System.Drawing.Point(12, 68);
            btn_Generate.Name = "btn_Generate";
            btn_Generate.Size = new System.Drawing.Size(75, 23);
            btn_Generate.TabIndex = 4;
            btn_Generate.Text = "Generate";
            btn_Generate.UseVisualStyleBackColor = true;
            btn_Generate.Click += new System.EventHandler(btn_Generate_Click);
            // 
            // picb_Clear
            // 
            picb_Clear.BackColor = System.Drawing.Color.White;
            picb_Clear.Image = global::BELROVEL.OTA.ConfigurationTools.Properties.Resources.clear;
            picb_Clear.InitialImage = global::BELROVEL.OTA.ConfigurationTools.Properties.Resources.clear;
            picb_Clear.Location = new System.Drawing.Point(282, 260);
            picb_Clear.Name = "picb_Clear";
            picb_Clear.Size = new System.Drawing.Size(32, 32);
            picb_Clear.TabIndex = 5;
            picb_Clear.TabStop = false;
            picb_Clear.Click += new System.EventHandler(picb_Clear_Click);
            // 
            // lbl_Type
            // 
            lbl_Type.AutoSize = true;
            lbl_Type.Location = new System.Drawing.Point(10, 18);
            lbl_Type.Name = "lbl_Type";
            lbl_Type.Size = new System.Drawing.Size(35, 12);
            lbl_Type.TabIndex = 6;
            lbl_Type.Text = "Type:";
            // 
            // txt_Type
            // 
            txt_Type.Location = new System.Drawing.Point(51, 14);
            txt_Type.Name = "txt_Type";
            txt_Type.Size = new System.Drawing.Size(83, 21);
            txt_Type.TabIndex = 7;
            // 
            // txt_Version
            // 
            txt_Version.Location = new System.Drawing.Point(199, 15);
            txt_Version.Name = "txt_Version";
            txt_Version.Size = new System.Drawing.Size(65, 21);
            txt_Version.TabIndex = 9;
            // 
            // lbl__Version
            // 
            lbl__Version.AutoSize = true;
            lbl__Version.Location = new System.Drawing.Point(140, 18);
            lbl__Version.Name = "lbl__Version";
            lbl__Version.Size = new System.Drawing.Size(53, 12);
            lbl__Version.TabIndex = 8;
            lbl__Version.Text = "Version:";
            // 
            // chk_isBin
            // 
            chk_isBin.AutoSize = true;
            chk_isBin.Location = new System.Drawing.Point(270, 16);
            chk_isBin.Name = "chk_isBin";
            chk_isBin.Size = new System.Drawing.Size(54, 16);
            chk_isBin.TabIndex = 10;
            chk_isBin.Text = "IsBin";
            chk_isBin.UseVisualStyleBackColor = true;
            // 
            // ConfigurationToolsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(336, 309);
            Controls.Add(chk_isBin);
            Controls.Add(txt_Version);
            Controls.Add(lbl__Version);
            Controls.Add(txt_Type);
            Controls.Add(lbl_Type);
            Controls.Add(picb_Clear);
            Controls.Add(btn_Generate);
            Controls.Add(rtxt_Log);
            Controls.Add(pb_Show);
            Controls.Add(txt_File);
            Controls.Add(btn_File);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "ConfigurationToolsForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "OTA Tools";
            ((System.ComponentModel.ISupportInitialize)(picb_Clear)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion


    }
}

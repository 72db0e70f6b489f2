namespace TorroDex
{
    partial class DownloadForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btBrowse = new System.Windows.Forms.Button();
            this.lblDownloadFolder = new System.Windows.Forms.Label();
            this.btStart = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lstDownload = new System.Windows.Forms.ListView();
            this.chDevice = new System.Windows.Forms.ColumnHeader();
            this.chCamera = new System.Windows.Forms.ColumnHeader();
            this.chStartTime = new System.Windows.Forms.ColumnHeader();
            this.chEndTime = new System.Windows.Forms.ColumnHeader();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.ckIncludePlayer = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbAviSave = new System.Windows.Forms.RadioButton();
            this.rbOriginalSave = new System.Windows.Forms.RadioButton();
            this.tblDownloadMain = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tblDownloadMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(100, 40);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(270, 20);
            this.txtFolder.TabIndex = 1;
            // 
            // btBrowse
            // 
            this.btBrowse.Location = new System.Drawing.Point(376, 38);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new System.Drawing.Size(75, 23);
            this.btBrowse.TabIndex = 2;
            this.btBrowse.Text = "Browse ...";
            this.btBrowse.UseVisualStyleBackColor = true;
            this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
            // 
            // lblDownloadFolder
            // 
            this.lblDownloadFolder.AutoSize = true;
            this.lblDownloadFolder.Location = new System.Drawing.Point(7, 43);
            this.lblDownloadFolder.Name = "lblDownloadFolder";
            this.lblDownloadFolder.Size = new System.Drawing.Size(87, 13);
            this.lblDownloadFolder.TabIndex = 2;
            this.lblDownloadFolder.Text = "Download Folder";
            // 
            // btStart
            // 
            this.btStart.Enabled = false;
            this.btStart.Location = new System.Drawing.Point(150, 3);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(75, 23);
            this.btStart.TabIndex = 4;
            this.btStart.Text = "Start";
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(228, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lstDownload
            // 
            this.lstDownload.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDevice,
            this.chCamera,
            this.chStartTime,
            this.chEndTime});
            this.lstDownload.Location = new System.Drawing.Point(10, 67);
            this.lstDownload.Name = "lstDownload";
            this.lstDownload.Size = new System.Drawing.Size(445, 123);
            this.lstDownload.TabIndex = 3;
            this.lstDownload.UseCompatibleStateImageBehavior = false;
            this.lstDownload.View = System.Windows.Forms.View.Details;
            // 
            // chDevice
            // 
            this.chDevice.Text = "Device";
            this.chDevice.Width = 157;
            // 
            // chCamera
            // 
            this.chCamera.Text = "Camera";
            this.chCamera.Width = 48;
            // 
            // chStartTime
            // 
            this.chStartTime.Text = "Start Time";
            this.chStartTime.Width = 77;
            // 
            // chEndTime
            // 
            this.chEndTime.Text = "End Time";
            this.chEndTime.Width = 84;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(101, 14);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(349, 20);
            this.txtTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(6, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(27, 13);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "Title";
            // 
            // ckIncludePlayer
            // 
            this.ckIncludePlayer.AutoSize = true;
            this.ckIncludePlayer.Location = new System.Drawing.Point(10, 3);
            this.ckIncludePlayer.Name = "ckIncludePlayer";
            this.ckIncludePlayer.Size = new System.Drawing.Size(213, 17);
            this.ckIncludePlayer.TabIndex = 9;
            this.ckIncludePlayer.Text = "Include the player in the selected media";
            this.ckIncludePlayer.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTitle);
            this.panel1.Controls.Add(this.txtFolder);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.btBrowse);
            this.panel1.Controls.Add(this.lblDownloadFolder);
            this.panel1.Controls.Add(this.lstDownload);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 194);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ckIncludePlayer);
            this.panel2.Location = new System.Drawing.Point(3, 233);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(466, 23);
            this.panel2.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btCancel);
            this.panel3.Controls.Add(this.btStart);
            this.panel3.Location = new System.Drawing.Point(3, 263);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(466, 32);
            this.panel3.TabIndex = 12;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbAviSave);
            this.panel4.Controls.Add(this.rbOriginalSave);
            this.panel4.Location = new System.Drawing.Point(3, 203);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(466, 24);
            this.panel4.TabIndex = 13;
            // 
            // rbAviSave
            // 
            this.rbAviSave.AutoSize = true;
            this.rbAviSave.Location = new System.Drawing.Point(122, 5);
            this.rbAviSave.Name = "rbAviSave";
            this.rbAviSave.Size = new System.Drawing.Size(42, 17);
            this.rbAviSave.TabIndex = 1;
            this.rbAviSave.TabStop = true;
            this.rbAviSave.Text = "AVI";
            this.rbAviSave.UseVisualStyleBackColor = true;
            this.rbAviSave.CheckedChanged += new System.EventHandler(this.rbAviSave_CheckedChanged);
            // 
            // rbOriginalSave
            // 
            this.rbOriginalSave.AutoSize = true;
            this.rbOriginalSave.Location = new System.Drawing.Point(10, 5);
            this.rbOriginalSave.Name = "rbOriginalSave";
            this.rbOriginalSave.Size = new System.Drawing.Size(95, 17);
            this.rbOriginalSave.TabIndex = 0;
            this.rbOriginalSave.TabStop = true;
            this.rbOriginalSave.Text = "Original Format";
            this.rbOriginalSave.UseVisualStyleBackColor = true;
            this.rbOriginalSave.CheckedChanged += new System.EventHandler(this.rbOriginalSave_CheckedChanged);
            // 
            // tblDownloadMain
            // 
            this.tblDownloadMain.ColumnCount = 1;
            this.tblDownloadMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDownloadMain.Controls.Add(this.panel1, 0, 0);
            this.tblDownloadMain.Controls.Add(this.panel3, 0, 3);
            this.tblDownloadMain.Controls.Add(this.panel4, 0, 1);
            this.tblDownloadMain.Controls.Add(this.panel2, 0, 2);
            this.tblDownloadMain.Location = new System.Drawing.Point(0, 0);
            this.tblDownloadMain.Name = "tblDownloadMain";
            this.tblDownloadMain.RowCount = 4;
            this.tblDownloadMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDownloadMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblDownloadMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblDownloadMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblDownloadMain.Size = new System.Drawing.Size(472, 300);
            this.tblDownloadMain.TabIndex = 14;
            // 
            // DownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 297);
            this.Controls.Add(this.tblDownloadMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.Load += new System.EventHandler(this.DownloadForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tblDownloadMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btBrowse;
        private System.Windows.Forms.Label lblDownloadFolder;
        private System.Windows.Forms.Button btStart;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ListView lstDownload;
        private System.Windows.Forms.ColumnHeader chDevice;
        private System.Windows.Forms.ColumnHeader chCamera;
        private System.Windows.Forms.ColumnHeader chStartTime;
        private System.Windows.Forms.ColumnHeader chEndTime;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.CheckBox ckIncludePlayer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbAviSave;
        private System.Windows.Forms.RadioButton rbOriginalSave;
        private System.Windows.Forms.TableLayoutPanel tblDownloadMain;
    }
}

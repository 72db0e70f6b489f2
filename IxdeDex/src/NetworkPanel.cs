/*
 * A settings panel for network ports. Its general section edits a command port and an event port.
 * A face-detection server section with an address, a port and a Use check box starts hidden, and
 * two stream and control port boxes are also hidden. The properties read and write the text boxes
 * directly, so the panel keeps no separate copy of the values. The constructor builds the
 * controls, then applies localized texts, then collapses the face-detection section. Save checks
 * the two general ports and only then calls OnUpdateNetwork on the parent form, which has to be a
 * MainForm or the cast throws.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DorreBex.Resources;
using TelveTia;

namespace IxdeDex
{
    /// <summary>
    /// Implement Component Class
    /// </summary>
    public class NetworkPanel : UserControl
    {
        #region Fields

        private IContainer          components;
        /// <summary>
        /// The layout has three fixed rows: 120 pixels for the general section, 145 for the
        /// face-detection section and 45 for the Save row. The constructor relies on row index 1
        /// being the face-detection row.
        /// </summary>
        private TableLayoutPanel    tlPanel;
        private Panel               pnGeneralSetup;
        /// <summary>
        /// Holds the face-detection address, port and Use check box. It is hidden together with the
        /// height of its layout row.
        /// </summary>
        private Panel               pnFRSetup;
        private Label               lblCommandPort;
        private TextBox             txtCommandPort;
        private TextBox             txtEventPort;
        private Label               lblEventPort;
        /// <summary>
        /// Sits outside the layout table, is hidden and has no MaxLength, so only its key filter
        /// limits what is typed.
        /// </summary>
        private TextBox             txtStreamPort;
        /// <summary>
        /// Caption for the hidden stream port box. LoadResources does not localize it, so it keeps
        /// the designer text.
        /// </summary>
        private Label               label3;
        private Button              btUpdate;
        private TextBox             txtControlPort;
        private Label               label4;
        private Label               lblGeneral;
        private Label               lblIVSServer;
        /// <summary>
        /// Limited to five digits and disabled until the Use box is checked.
        /// </summary>
        private TextBox             txtFRPort;
        private Label               lblPort;
        private TextBox             txtFRServer;
        private Label               lblAddress;
        private CheckBox            ckUseFR;
        private Panel               panel3;
        #endregion
        #region Properties
        /// <summary>
        /// Command Port Control
        /// </summary>
        public int CommandPort
        {
            get
            {
                // An empty box reads as 0 rather than throwing; non-digit text still throws
                // FormatException from Convert.ToInt32.
                if(this.txtCommandPort.TextLength > 0)
                    return System.Convert.ToInt32(this.txtCommandPort.Text);
                return 0;
            }
            // MaxLength and the key filter only limit typing, so this setter can still place a
            // negative or longer number in the box.
            set { this.txtCommandPort.Text = value.ToString();}
        }
        /// <summary>
        /// Event Port Control
        /// </summary>
        public int EventPort
        {
            // Follows the same empty-means-0 rule as CommandPort. Save rejects 0 through its range
            // test.
            get
            {
                if(this.txtEventPort.TextLength > 0)
                    return System.Convert.ToInt32(this.txtEventPort.Text);
                return 0;
            }
            set { this.txtEventPort.Text = value.ToString();}
        }
        /// <summary>
        /// Stream Port Control
        /// </summary>
        public int StreamPort
        {
            get
            {
                if(this.txtStreamPort.TextLength > 0)
                    return System.Convert.ToInt32(this.txtStreamPort.Text);
                return 0;
            }
            set { this.txtStreamPort.Text = value.ToString();}
        }
        /// <summary>
        /// Control Port Control
        /// </summary>
        public int ControlPort
        {
            get
            {
                if(this.txtControlPort.TextLength > 0)
                    return System.Convert.ToInt32(this.txtControlPort.Text);
                return 0;
            }
            set { this.txtControlPort.Text = value.ToString();}
        }
        /// <summary>
        /// FR Server Use Control
        /// </summary>
        public bool FRServerUse
        {
            get
            {
                return this.ckUseFR.Checked;
            }
            // Changing Checked raises CheckedChanged, so setting this in code also enables or
            // disables the address and port boxes.
            set { this.ckUseFR.Checked = value; }
        }
        /// <summary>
        /// FR Server Address Control
        /// </summary>
        public string FRServerAddress
        {
            get
            {
                return this.txtFRServer.Text;
            }
            // A null value throws here because ToString is called on it.
            set { this.txtFRServer.Text = value.ToString(); }
        }
        /// <summary>
        /// FR Server Port Control
        /// </summary>
        public int FRServerPort
        {
            // Returns 0 when the box is empty, the same convention as the other port properties.
            get
            {
                if (this.txtFRPort.TextLength > 0)
                    return System.Convert.ToInt32(this.txtFRPort.Text);
                return 0;
            }
            set { this.txtFRPort.Text = value.ToString(); }
        }
        #endregion
        #region Constructor & Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public NetworkPanel()
        {        
            // Has to run before LoadResources, because the labels and button it sets texts on are
            // created here.
            InitializeComponent();
            // Load Resources with current language
            LoadResources();

            // The face-detection section starts hidden, and its table row is collapsed to zero
            // height so the Save row moves up instead of leaving a 145-pixel gap.
            this.pnFRSetup.Visible = false;
            // Row index 1 holds pnFRSetup, following the order the designer adds the rows. Hiding
            // the panel alone would leave its row taking space.
            this.tlPanel.RowStyles[1].Height = 0;
        }

        /// <summary>
        /// Load resoureces
        /// </summary>
        public void LoadResources()
        {
            // Public, so it can be called again to reapply texts in the current language. Label3
            // and label4 are not set here.
            lblGeneral.Text = DALBENOAppString.General;
            lblCommandPort.Text = DALBENOAppString.CommandPort;
            lblEventPort.Text = DALBENOAppString.EventPort;    
            lblIVSServer.Text = DALBENOAppString.IVSServer;
            lblAddress.Text = DALBENOAppString.IPAddress;
            lblPort.Text = DALBENOAppString.Port;

            ckUseFR.Text = DALBENOAppString.Use;
            btUpdate.Text = DALBENOAppString.Save;
        }
        #endregion
        #region Event handler
        /// <summary>
        /// The checks run in order: empty fields, then duplicate ports, then range. The first
        /// failure shows a warning and returns. The parent form is notified only when all three
        /// checks pass, and the face-detection fields are never checked here.
        /// </summary>
        private void btUpdate_Click(object sender, EventArgs e)
        {
            // Both ports are required before any check runs; the stream and control ports are
            // hidden and are never validated here.
            if (this.txtCommandPort.Text.Length == 0 ||
                this.txtEventPort.Text.Length == 0  )
            {
                // The empty string passed as the last argument is left as given. The return stops
                // the handler, so nothing is handed on.
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgFillInformation, DALBENOAppString.Warning, "");
                return;
            }
            // Compared as text, so "08000" and "8000" are not taken as duplicates; MaxLength 5 and
            // the digit-only key filter limit input to up to five digits.
            if (this.txtCommandPort.Text == this.txtEventPort.Text)
            {
                // The message argument is the lower-cased localized word for port, inserted into
                // the duplicate-value text.
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, String.Format(DALBENOAppString.MsgDuplicateWithArgument, DALBENOAppString.Port.ToLower()), DALBENOAppString.Warning, "");
                return;
            }
            // Typed text holds only digits, at most five, so the number cannot overflow;
            // pasted non-digit text reads as 0 and is rejected by the range test below.
            int nCommport, nEventport;
            // The TryParse results are ignored on purpose. A failed parse leaves 0, which the
            // range test then rejects.
            int.TryParse(this.txtCommandPort.Text, out nCommport);
            int.TryParse(this.txtEventPort.Text, out nEventport);

            // Accepted range is 1000 to 65534 inclusive; 65535 itself is rejected by the >= test,
            // e.g. 999 and 65535 both fail, 1000 and 65534 pass.
            if (nCommport < 1000 || nCommport >= 65535
                || nEventport < 1000 || nEventport >= 65535)
            {
                // A single message covers both ports, so it does not say which one is out of
                // range.
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, String.Format(DALBENOAppString.MsgInputWithArgument, DALBENOAppString.ValidData.ToLower()), DALBENOAppString.Warning, "");
                return;
            }
            ((MainForm)(this.ParentForm)).OnUpdateNetwork();

        }

        /// <summary>
        /// Setting Handled to true drops the key before it reaches the box. Pasted text is not
        /// filtered by this.
        /// </summary>
        private void txtCommandPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through, so typed input stays
            // numeric; the same filter is used on every port box.
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        private void txtEventPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        private void txtStreamPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        private void txtControlPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        #endregion

        #region IVSServer
        private void NetworkPanel_Load(object sender, EventArgs e)
        {
        }

        private void ckUseFR_CheckedChanged(object sender, EventArgs e)
        {
            // Address and port boxes follow the Use check box; they start disabled in the
            // designer, so they stay disabled until the box is checked.
            this.txtFRPort.Enabled = this.txtFRServer.Enabled = ckUseFR.Checked;
        }

        /// <summary>
        /// Uses the same digit filter as the general port boxes. The address box has no key filter.
        /// </summary>
        private void txtFRPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        #endregion
        #region Methods

        /// <summary>
        /// Release used resource
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, managed components are left alone. The base call still runs
            // either way and handles the child controls.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCommandPort = new System.Windows.Forms.Label();
            this.txtCommandPort = new System.Windows.Forms.TextBox();
            this.txtEventPort = new System.Windows.Forms.TextBox();
            this.lblEventPort = new System.Windows.Forms.Label();
            this.txtStreamPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btUpdate = new System.Windows.Forms.Button();
            this.txtControlPort = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblGeneral = new System.Windows.Forms.Label();
            this.lblIVSServer = new System.Windows.Forms.Label();
            this.txtFRPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtFRServer = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.ckUseFR = new System.Windows.Forms.CheckBox();
            this.pnGeneralSetup = new System.Windows.Forms.Panel();
            this.pnFRSetup = new System.Windows.Forms.Panel();
            this.tlPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnGeneralSetup.SuspendLayout();
            this.pnFRSetup.SuspendLayout();
            this.tlPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCommandPort
            // 
            this.lblCommandPort.AutoSize = true;
            this.lblCommandPort.Location = new System.Drawing.Point(63, 48);
            this.lblCommandPort.Name = "lblCommandPort";
            this.lblCommandPort.Size = new System.Drawing.Size(76, 13);
            this.lblCommandPort.TabIndex = 0;
            this.lblCommandPort.Text = "Command Port";
            // 
            // txtCommandPort
            // 
            this.txtCommandPort.Location = new System.Drawing.Point(180, 45);
            this.txtCommandPort.MaxLength = 5;
            this.txtCommandPort.Name = "txtCommandPort";
            this.txtCommandPort.Size = new System.Drawing.Size(100, 20);
            this.txtCommandPort.TabIndex = 1;
            this.txtCommandPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommandPort_KeyPress);
            // 
            // txtEventPort
            // 
            this.txtEventPort.Location = new System.Drawing.Point(180, 86);
            this.txtEventPort.MaxLength = 5;
            this.txtEventPort.Name = "txtEventPort";
            this.txtEventPort.Size = new System.Drawing.Size(100, 20);
            this.txtEventPort.TabIndex = 3;
            this.txtEventPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEventPort_KeyPress);
            // 
            // lblEventPort
            // 
            this.lblEventPort.AutoSize = true;
            this.lblEventPort.Location = new System.Drawing.Point(63, 89);
            this.lblEventPort.Name = "lblEventPort";
            this.lblEventPort.Size = new System.Drawing.Size(57, 13);
            this.lblEventPort.TabIndex = 2;
            this.lblEventPort.Text = "Event Port";
            // 
            // txtStreamPort
            // 
            this.txtStreamPort.Location = new System.Drawing.Point(152, 375);
            this.txtStreamPort.Name = "txtStreamPort";
            this.txtStreamPort.Size = new System.Drawing.Size(100, 20);
            this.txtStreamPort.TabIndex = 5;
            this.txtStreamPort.Visible = false;
            this.txtStreamPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStreamPort_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 378);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Stream Port";
            this.label3.Visible = false;
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(205, 6);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(75, 23);
            this.btUpdate.TabIndex = 6;
            this.btUpdate.Text = "Save";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // txtControlPort
            // 
            this.txtControlPort.Location = new System.Drawing.Point(152, 417);
            this.txtControlPort.Name = "txtControlPort";
            this.txtControlPort.Size = new System.Drawing.Size(100, 20);
            this.txtControlPort.TabIndex = 8;
            this.txtControlPort.Visible = false;
            this.txtControlPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtControlPort_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(35, 420);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Control Port";
            this.label4.Visible = false;
            // 
            // lblGeneral
            // 
            this.lblGeneral.AutoSize = true;
            this.lblGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblGeneral.Location = new System.Drawing.Point(35, 20);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(51, 13);
            this.lblGeneral.TabIndex = 9;
            this.lblGeneral.Text = "General";
            // 
            // lblIVSServer
            // 
            this.lblIVSServer.AutoSize = true;
            this.lblIVSServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblIVSServer.Location = new System.Drawing.Point(35, 20);
            this.lblIVSServer.Name = "lblIVSServer";
            this.lblIVSServer.Size = new System.Drawing.Size(207, 13);
            this.lblIVSServer.TabIndex = 10;
            this.lblIVSServer.Text = "IVS && Face Detection Event Server";
            // 
            // txtFRPort
            // 
            this.txtFRPort.Enabled = false;
            this.txtFRPort.Location = new System.Drawing.Point(180, 101);
            this.txtFRPort.MaxLength = 5;
            this.txtFRPort.Name = "txtFRPort";
            this.txtFRPort.Size = new System.Drawing.Size(100, 20);
            this.txtFRPort.TabIndex = 14;
            this.txtFRPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFRPort_KeyPress);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(63, 104);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 13;
            this.lblPort.Text = "Port";
            // 
            // txtFRServer
            // 
            this.txtFRServer.Enabled = false;
            this.txtFRServer.Location = new System.Drawing.Point(180, 60);
            this.txtFRServer.MaxLength = 50;
            this.txtFRServer.Name = "txtFRServer";
            this.txtFRServer.Size = new System.Drawing.Size(100, 20);
            this.txtFRServer.TabIndex = 12;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(63, 63);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 11;
            this.lblAddress.Text = "Address";
            // 
            // ckUseFR
            // 
            this.ckUseFR.AutoSize = true;
            this.ckUseFR.Location = new System.Drawing.Point(287, 20);
            this.ckUseFR.Name = "ckUseFR";
            this.ckUseFR.Size = new System.Drawing.Size(45, 17);
            this.ckUseFR.TabIndex = 15;
            this.ckUseFR.Text = "Use";
            this.ckUseFR.UseVisualStyleBackColor = true;
            this.ckUseFR.CheckedChanged += new System.EventHandler(this.ckUseFR_CheckedChanged);
            // 
            // pnGeneralSetup
            // 
            this.pnGeneralSetup.Controls.Add(this.lblCommandPort);
            this.pnGeneralSetup.Controls.Add(this.txtCommandPort);
            this.pnGeneralSetup.Controls.Add(this.lblEventPort);
            this.pnGeneralSetup.Controls.Add(this.txtEventPort);
            this.pnGeneralSetup.Controls.Add(this.lblGeneral);
            this.pnGeneralSetup.Location = new System.Drawing.Point(3, 3);
            this.pnGeneralSetup.Name = "pnGeneralSetup";
            this.pnGeneralSetup.Size = new System.Drawing.Size(361, 114);
            this.pnGeneralSetup.TabIndex = 16;
            // 
            // pnFRSetup
            // 
            this.pnFRSetup.Controls.Add(this.lblIVSServer);
            this.pnFRSetup.Controls.Add(this.lblAddress);
            this.pnFRSetup.Controls.Add(this.ckUseFR);
            this.pnFRSetup.Controls.Add(this.txtFRServer);
            this.pnFRSetup.Controls.Add(this.txtFRPort);
            this.pnFRSetup.Controls.Add(this.lblPort);
            this.pnFRSetup.Location = new System.Drawing.Point(3, 123);
            this.pnFRSetup.Name = "pnFRSetup";
            this.pnFRSetup.Size = new System.Drawing.Size(361, 139);
            this.pnFRSetup.TabIndex = 17;
            // 
            // tlPanel
            // 
            this.tlPanel.ColumnCount = 2;
            this.tlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72.44095F));
            this.tlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.55906F));
            this.tlPanel.Controls.Add(this.panel3, 0, 2);
            this.tlPanel.Controls.Add(this.pnGeneralSetup, 0, 0);
            this.tlPanel.Controls.Add(this.pnFRSetup, 0, 1);
            this.tlPanel.Location = new System.Drawing.Point(3, 2);
            this.tlPanel.Name = "tlPanel";
            this.tlPanel.RowCount = 3;
            this.tlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlPanel.Size = new System.Drawing.Size(508, 313);
            this.tlPanel.TabIndex = 18;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btUpdate);
            this.panel3.Location = new System.Drawing.Point(3, 268);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(361, 39);
            this.panel3.TabIndex = 19;
            // 
            // NetworkPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tlPanel);
            this.Controls.Add(this.txtControlPort);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtStreamPort);
            this.Controls.Add(this.label3);
            this.Name = "NetworkPanel";
            this.Size = new System.Drawing.Size(533, 707);
            this.Load += new System.EventHandler(this.NetworkPanel_Load);
            this.pnGeneralSetup.ResumeLayout(false);
            this.pnGeneralSetup.PerformLayout();
            this.pnFRSetup.ResumeLayout(false);
            this.pnFRSetup.PerformLayout();
            this.tlPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            
        }
        #endregion

    }
}

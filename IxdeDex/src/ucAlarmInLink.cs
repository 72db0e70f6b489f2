/*
 * Shows one digital input's label and three drop-downs, each picking a camera channel from the
 * enabled set or none. Setting EnabledChannels rebuilds all three lists, and SetChannels and
 * GetChannels then read and select entries by channel id. EnabledChannels must be set before
 * SetChannels, or only the "[NONE]" entry exists and other ids select nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;

namespace IxdeDex
{
    /// <summary>
    /// Implement Component Class
    /// </summary>
    public class ucAlarmInLink : UserControl
    {
        /// <summary>
        /// Zero-based; the label shows it one-based.
        /// </summary>
        private int m_nIndex;
        /// <summary>
        /// Index
        /// </summary>
        public int Index
        {
            get { return m_nIndex; }
            set 
            {
                m_nIndex = value;
                // Index 0 shows as "<DigitalInput text> # 1", because the format puts argument 1
                // first.
                lblInput.Text = String.Format("{1} # {0}", m_nIndex + 1, DALBENOAppString.DigitalInput);
            }
        }

        private int[] m_arrEnabledChannels;
        /// <summary>
        /// Enabled channels
        /// </summary>
        public int[] EnabledChannels
        {
            get { return m_arrEnabledChannels; }
            // Rebuilding the lists clears any selection already made in the three boxes.
            set { m_arrEnabledChannels = value; InitChannelsControl(); }
        }

        /// <summary>
        /// Slot 0 to 2 is the order argument of SetChannels and GetChannels.
        /// </summary>
        private ComboBox[] m_cbChannels = new ComboBox[3];

        /// <summary>
        /// Constructor
        /// </summary>
        public ucAlarmInLink()
        {
            InitializeComponent();
            // The boxes exist only after InitializeComponent, so the array is filled here.
            m_cbChannels[0] = cbCamera1;
            m_cbChannels[1] = cbCamera2;
            m_cbChannels[2] = cbCamera3;
        }
        /// <summary>
        /// Init control with enabled channels
        /// </summary>
        private void InitChannelsControl()
        {
            cbCamera1.Items.Clear();
            cbCamera2.Items.Clear();
            cbCamera3.Items.Clear();
            SimpleComboItem comboItem = null;
            for(int i=0; i<m_cbChannels.Length;i++)
            {
                // Each box gets its own id -1 entry, which always sits first.
                comboItem = new SimpleComboItem(-1, String.Format("[{0}]", DALBENOAppString.None.ToUpper()), null);
                m_cbChannels[i].Items.Add(comboItem);
            }
            // A null array leaves only the "[NONE]" entries.
            if (m_arrEnabledChannels == null)
                return;
            for (int i = 0; i < m_arrEnabledChannels.Length; i++)
            {
                for (int j = 0; j < m_cbChannels.Length; j++)
                {
                    // Enabled channels {0, 4} add "CAM 1" and "CAM 5" to each box, with a new item
                    // object per box.
                    comboItem = new SimpleComboItem(m_arrEnabledChannels[i], 
                        String.Format("CAM {0}", m_arrEnabledChannels[i] + 1), 
                        null);
                    m_cbChannels[j].Items.Add(comboItem);
                }
            }
        }
        /// <summary>
        /// Select channel
        /// </summary>
        /// <param name="order"></param>
        /// <param name="channel"></param>
        public void SetChannels(int order, int channel)
        {
            // An out-of-range order is silently ignored.
            if (order < 0 || order >= m_cbChannels.Length)
                return;
            // The first entry with a matching id wins; if no entry matches, the current selection
            // stays as it was.
            for (int i = 0; i < m_cbChannels[order].Items.Count; i++)
            {
                if (((SimpleComboItem)m_cbChannels[order].Items[i]).id == channel)
                {
                    m_cbChannels[order].SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// Get channel 
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public int GetChannels(int order)
        {
            // An invalid order returns -1, the same value as "[NONE]".
            if (order < 0 || order >= m_cbChannels.Length)
                return -1;

            SimpleComboItem comboItem = (SimpleComboItem)m_cbChannels[order].SelectedItem;
            // With nothing selected the result is -1, the same value the "[NONE]" entry carries.
            if(comboItem == null)
                return -1;

            return comboItem.id;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInput = new System.Windows.Forms.Label();
            this.cbCamera1 = new System.Windows.Forms.ComboBox();
            this.cbCamera2 = new System.Windows.Forms.ComboBox();
            this.cbCamera3 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(-3, 5);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(47, 13);
            this.lblInput.TabIndex = 0;
            this.lblInput.Text = "Input #1";
            // 
            // cbCamera1
            // 
            this.cbCamera1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCamera1.FormattingEnabled = true;
            this.cbCamera1.Location = new System.Drawing.Point(86, 3);
            this.cbCamera1.Name = "cbCamera1";
            this.cbCamera1.Size = new System.Drawing.Size(80, 21);
            this.cbCamera1.TabIndex = 1;
            // 
            // cbCamera2
            // 
            this.cbCamera2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCamera2.FormattingEnabled = true;
            this.cbCamera2.Location = new System.Drawing.Point(177, 3);
            this.cbCamera2.Name = "cbCamera2";
            this.cbCamera2.Size = new System.Drawing.Size(80, 21);
            this.cbCamera2.TabIndex = 2;
            // 
            // cbCamera3
            // 
            this.cbCamera3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCamera3.FormattingEnabled = true;
            this.cbCamera3.Location = new System.Drawing.Point(266, 3);
            this.cbCamera3.Name = "cbCamera3";
            this.cbCamera3.Size = new System.Drawing.Size(80, 21);
            this.cbCamera3.TabIndex = 3;
            // 
            // ucAlarmInLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbCamera3);
            this.Controls.Add(this.cbCamera2);
            this.Controls.Add(this.cbCamera1);
            this.Controls.Add(this.lblInput);
            this.Name = "ucAlarmInLink";
            this.Size = new System.Drawing.Size(356, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label lblInput;
        private ComboBox cbCamera1;
        private ComboBox cbCamera2;
        private ComboBox cbCamera3;
        #endregion
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriviNor
{
    /// <summary>
    /// One alert row of EventAlertForm: the event's icon or snapshot and its text. A double-click
    /// anywhere on the row raises OnDblClickPanel with the row.
    /// </summary>
    public class PanelEventAlert : UserControl
    {
        private PictureBox pbAlert = new PictureBox();
        private Label lblAlert = new Label();

        public event Action<object> OnDblClickPanel;

        public PanelEventAlert()
        {
            Size = new Size(Constants.constMessageFormDefWidth, Constants.constMessageFormDefHeight);
            // Rows sit edge to edge: the alert form sizes its list at 80 pixels a row.
            Margin = Padding.Empty;
            pbAlert.Dock = DockStyle.Left;
            pbAlert.Width = Height;
            pbAlert.SizeMode = PictureBoxSizeMode.Zoom;
            lblAlert.Dock = DockStyle.Fill;
            Controls.Add(lblAlert);
            Controls.Add(pbAlert);
            foreach (Control c in new Control[] { this, pbAlert, lblAlert })
                c.DoubleClick += (s, e) => { if (OnDblClickPanel != null) OnDblClickPanel(this); };
        }

        public Image AlertImage { get { return pbAlert.Image; } set { pbAlert.Image = value; } }

        public string AlertMessage { get { return lblAlert.Text; } set { lblAlert.Text = value; } }
    }
}

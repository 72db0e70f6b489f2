using System.Drawing;
using System.Windows.Forms;

namespace TelveTia
{
    /// <summary>
    /// One input row of LoginForm: a caption and a text box. Text is the text box's text.
    /// </summary>
    public class BasicInputPanel : UserControl
    {
        public enum ENUM_INPUTTYPE { NORMAL, NUMERIC, PASSWORD }

        private Label lbLabel = new Label();
        private TextBox tbInput = new TextBox();
        private ENUM_INPUTTYPE m_nInputType;

        public BasicInputPanel()
        {
            lbLabel.Dock = DockStyle.Left;
            lbLabel.Width = 100;
            lbLabel.TextAlign = ContentAlignment.MiddleLeft;
            tbInput.Dock = DockStyle.Fill;
            tbInput.KeyPress += tbInput_KeyPress;
            Controls.Add(tbInput);
            Controls.Add(lbLabel);
        }

        public string Label { get { return lbLabel.Text; } set { lbLabel.Text = value; } }

        public ENUM_INPUTTYPE InputType
        {
            get { return m_nInputType; }
            set { m_nInputType = value; tbInput.UseSystemPasswordChar = (value == ENUM_INPUTTYPE.PASSWORD); }
        }

        public override string Text { get { return tbInput.Text; } set { tbInput.Text = value; } }

        private void tbInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A numeric field takes digits and editing keys only.
            e.Handled = (m_nInputType == ENUM_INPUTTYPE.NUMERIC && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar));
        }
    }
}

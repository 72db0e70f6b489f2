/*
 * A user control that wraps a label filling it, with an optional border painted around the label.
 * The control's Padding is kept equal to the border thickness, so the docked label leaves a ring
 * of that width uncovered. The Paint handler draws the border into that ring on all four sides
 * with one colour, thickness and style. Changing the border's visibility, colour or thickness
 * refreshes the control at once. Mouse presses on the inner label are raised again as
 * LabelMouseDown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace TelveTia
{
    public partial class LabelEx : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Caller-defined numbers that nothing in this control reads.
        /// </summary>
        public int Value { get; set; }
        public int ExtraValue1 { get; set; }
        public int ExtraValue2 { get; set; }
        public int ExtraValue3 { get; set; }
    
        public Label Label { get { return lblLabel; } }

        private bool m_bVisibleBorder = false;
        public bool VisibleBorder
        {
            get { return m_bVisibleBorder; }
            set
            {
                if (m_bVisibleBorder != value)
                {
                    m_bVisibleBorder = value;
                    OnChangeVisibleBorder();
                }
            }
        }

        private Color m_clrBoderColor = Color.Black;
        public Color BorderColor
        {
            get { return m_clrBoderColor; }
            set
            {
                if (m_clrBoderColor != value)
                {
                    m_clrBoderColor = value;

                    {
                        Console.WriteLine("LabelEx : BorderColor {0}", m_clrBoderColor);
                        if (m_clrBoderColor == Color.Black)
                        {
                            Console.WriteLine("What??");
                        }
                    }

                    OnChangeBorderColor();
                }
            }
        }
        /// <summary>
        /// A plain property, so a new style appears only at the next repaint. The other border
        /// settings refresh immediately.
        /// </summary>
        public ButtonBorderStyle BorderStyle { get; set;}

        private int m_nBorderThinkness = 1;
        public int BorderThickness
        {
            get { return m_nBorderThinkness; }
            set
            {
                if( m_nBorderThinkness != value )
                {
                    m_nBorderThinkness = value;
                    OnChangeBorderThinkness();
                }
            }
        }

        public event MouseEventHandler LabelMouseDown = null;

        public LabelEx()
        {
            InitializeComponent();

            // Uses the default thickness of 1, so the first paint already has its ring before any
            // setter runs.
            this.Padding = new Padding(m_nBorderThinkness, m_nBorderThinkness, m_nBorderThinkness, m_nBorderThinkness);
        }

        private void LabelEx_Paint(object sender, PaintEventArgs e)
        {
            if (VisibleBorder)
                ControlPaint.DrawBorder(e.Graphics,
                    this.ClientRectangle,
                    m_clrBoderColor,
                    m_nBorderThinkness, 
                    BorderStyle,
                    m_clrBoderColor,
                    m_nBorderThinkness, 
                    BorderStyle,
                    m_clrBoderColor,
                    m_nBorderThinkness, 
                    BorderStyle,
                    m_clrBoderColor,
                    m_nBorderThinkness, 
                    BorderStyle);                
        }

        private void OnChangeVisibleBorder()
        {
            this.Refresh();
        }

        private void lblLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // Raised with this control as sender rather than the inner label, so handlers get the
            // LabelEx and can read Value and the extra values.
            if( LabelMouseDown != null )
            {
                  LabelMouseDown(this, e);
            }
        }

        private void OnChangeBorderColor()
        {
            this.Refresh();
        }

        private void OnChangeBorderThinkness()
        {
            // Padding must change before the refresh so the docked label shrinks or grows to leave
            // exactly the new thickness. For example, a thickness of 3 insets the label by 3
            // pixels on every side.
            this.Padding = new Padding(m_nBorderThinkness, m_nBorderThinkness, m_nBorderThinkness, m_nBorderThinkness);
            this.Refresh();
        }
    }
}

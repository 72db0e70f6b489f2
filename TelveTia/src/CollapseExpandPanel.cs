/*
 * A user control with a title button above a contents panel. Collapsing shrinks the control to its
 * title height and expanding grows it back. Clicking the title calls Expand or Collapse according
 * to the state kept in the button's Tag. Both methods raise a cancelable before-event, recolor and
 * re-image the title, then either set Height at once or start a background task that steps the
 * height on the UI thread. MinHeight drives the split container's title height and MaxHeight the
 * expanded height; MaxHeight starts at 0, so Expand gives a zero height until it is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelveTia
{
    /// <summary>
    /// Carries a Cancel flag that starts false; a before-event handler sets it to true to stop the
    /// collapse or expand that raised it.
    /// </summary>
    public class CancelableEventArgs
    {
        public CancelableEventArgs()
        {
            Cancel = false;
        }

        public bool Cancel { get; set; }
    }

    [Designer(typeof (TelveTia.Designers.CollapseTabControlDesigner))]
    public partial class CollapseExpandPanel : UserControl
    {
        /// <summary>
        /// Every subscriber gets the same args object, so any handler may set or clear Cancel, and
        /// the value left after the last one decides.
        /// </summary>
        public delegate void CancelableEventHandler(object sender, CancelableEventArgs e);

        public event CancelableEventHandler OnBeforeCollapsed;
        /// <summary>
        /// The after-events fire at the end of Collapse or Expand; when animating, that is right
        /// after the height task starts, so handlers may see the height still changing.
        /// </summary>
        public event EventHandler OnAfterCollapsed;

        public event CancelableEventHandler OnBeforeExpanded;
        public event EventHandler OnAfterExpanded;


        public CollapseExpandPanel()
        {
            InitializeComponent();

            ilControl.ColorDepth = ColorDepth.Depth32Bit;

            // Takes the title panel's designed height, the splitter distance, as the collapsed
            // height; assigning the field directly means OnChangeMinHeight does not run here.
            m_nMinHeight = splitMain.Panel1.Height;
            bnTitle.BackColor = m_clrTitleExpandedBackColor;
            // The panel starts expanded with Tag unset, which the click handler treats like 0, so
            // the first click collapses.
            IsExpanded = true;
            if (ExpandedImage != null)
            {
                bnTitle.Image = ExpandedImage;
            }
        }

        private void bnTitle_Click(object sender, EventArgs e)
        {
            bool expandFlag = true;
            // Tag holds the title's next action: null or 0 (set by Expand) means the panel is open
            // and a click collapses it, and 1 (set by Collapse) means a click expands it.
            if (bnTitle.Tag == null || (int) bnTitle.Tag == 0)
            {
                expandFlag = false;
            }


            if (expandFlag)
            {
                this.Expand();
            }
            else
            {
                this.Collapse();
            }
        }

        /// <summary>
        /// Each step runs inside Invoke on the UI thread and the 1 ms sleep between steps on the
        /// task, so the UI redraws the panel as it grows or shrinks. Each step is 2 pixels. A step
        /// that leaves the height as it was (a dock or a size limit holds it) ends the loop.
        /// </summary>
        private void DoTaskWork(object param)
        {
            // param is the boxed bool passed to the Task constructor: true grows toward MaxHeight,
            // false shrinks toward MinHeight.
            bool bExpand = (bool)param;
            bool bDone = false;

            while (!bDone)
            {
                // Invoke blocks this task until the UI thread has run the step, so bDone, captured
                // by the lambda, is current when the while test reads it.
                this.Invoke((Action)(() =>
                {
                    int nHeight = this.Height;
                    if (bExpand)
                    {
                        if (this.Height >= MaxHeight)
                        {
                            this.Height = MaxHeight;
                            bDone = true;
                            return;
                        }

                        this.Height += 2;
                    }
                    else
                    {
                        // Example with MinHeight 25, starting from 100: heights go 98, 96 … 26,
                        // 24, then this branch lifts 24 back to 25 and stops; the expand branch
                        // clamps an overshoot past MaxHeight the same way.
                        if (this.Height <= MinHeight)
                        {
                            this.Height = MinHeight;
                            bDone = true;
                            return;
                        }
                        this.Height -= 2;
                    }
                    bDone = this.Height == nHeight;
                }));

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// With immediate true, or AnimateEffect false, the height jumps to MinHeight; otherwise a
        /// background task shrinks it. A canceled before-event leaves color, image, Tag and
        /// IsExpanded untouched.
        /// </summary>
        public void Collapse(bool immediate = false)
        {

            CancelableEventArgs eventArgs = new CancelableEventArgs();

           if (OnBeforeCollapsed != null)
            {

                OnBeforeCollapsed(this, eventArgs);
            }

            if (eventArgs.Cancel)
            {

                return;
            }

            bnTitle.BackColor = m_clrTitleCollapsedBackColor;

            if (CollapsedImage != null)
            {
                bnTitle.Image = CollapsedImage;
            }

            if (immediate || AnimateEffect == false)
            {

                Height = MinHeight;
            }
            else
            {
                // The task is started and not awaited, so Collapse returns while the height is
                // still changing.
                Task tk = new Task(DoTaskWork, false);

                tk.Start();
            }

            // Tag 1 makes the next title click expand; IsExpanded is what the color setters and
            // OnChangeMaxHeight check.
            bnTitle.Tag = 1;
            IsExpanded = false;
            if (OnAfterCollapsed != null)
            {
                OnAfterCollapsed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Mirrors Collapse: cancelable, then the expanded color and image, then the height goes to
        /// MaxHeight at once or by the same stepping task, and Tag 0 makes the next click collapse.
        /// </summary>
        public void Expand(bool immediate = false)
        {
            CancelableEventArgs eventArgs = new CancelableEventArgs();
            if (OnBeforeExpanded != null)
            {
                OnBeforeExpanded(this, eventArgs);
            }

            if (eventArgs.Cancel)
            {
                return;
            }

            bnTitle.BackColor = m_clrTitleExpandedBackColor;

            if (ExpandedImage != null)
            {
                bnTitle.Image = ExpandedImage;
            }

            if (immediate || AnimateEffect == false)
            {
                Height = MaxHeight;
            }
            else
            {

                Task tk = new Task(DoTaskWork, true);

                tk.Start();
            }

            bnTitle.Tag = 0;
            IsExpanded = true;
            if (OnAfterExpanded != null)
            {
                OnAfterExpanded(this, new EventArgs());
            }
        }


        private void ucCollapseExpandPanel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keys that the designer assigns to the image list's two images; the image getters look
        /// them up by these names.
        /// </summary>
        private const string constCollapsedImageKey = "collapsed";
        private const string constExpandedImageKey = "expanded";

        public bool TitleFontBold
        {
            get { return bnTitle.Font.Bold; }
            set
            {
                Font normalStyleFont = (Font) bnTitle.Font.Clone();


                // Builds a new Font from the current one with only the style replaced, so other
                // style flags such as italic are dropped.
                bnTitle.Font = new System.Drawing.Font(bnTitle.Font,
                    value == true ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
            }
        }

        /// <summary>
        /// Null when the image list has no entry under the key, in which case Collapse keeps the
        /// title's current image.
        /// </summary>
        public Image CollapsedImage
        {
            get
            {
                if (ilControl.Images.ContainsKey(constCollapsedImageKey))
                {
                    return ilControl.Images[ilControl.Images.IndexOfKey(constCollapsedImageKey)];
                }
                else
                {
                    return null;
                }
            }
        }

        public Image ExpandedImage
        {
            get
            {
                if (ilControl.Images.ContainsKey(constExpandedImageKey))
                {
                    return ilControl.Images[ilControl.Images.IndexOfKey(constExpandedImageKey)];
                }
                else
                {
                    return null;
                }
            }
        }

        public int FixedHeight { get; set; }
        public bool Exclusive { get; set; }
        public bool AnimateEffect { get; set; }

        /// <summary>
        /// Setting MinHeight also moves the splitter, so the title row and the collapsed height
        /// stay the same number.
        /// </summary>
        public int MinHeight
        {
            get { return m_nMinHeight; }
            set
            {
                m_nMinHeight = value;
                OnChangeMinHeight();
            }
        }

        /// <summary>
        /// Setting MaxHeight resizes the control at once while expanded; while collapsed it only
        /// takes effect on the next Expand.
        /// </summary>
        public int MaxHeight
        {
            get
            {
                return m_nMaxHeight;
            }
            set
            {
                m_nMaxHeight = value;
                OnChangeMaxHeight();
            }
        }


        public string Title
        {
            get { return bnTitle.Text; }
            set { bnTitle.Text = value; }
        }


        public Color TitleBorderColor
        {
            get { return bnTitle.FlatAppearance.BorderColor; }
            set { bnTitle.FlatAppearance.BorderColor = value; }
        }

        public int TitleBorderSize
        {
            get { return bnTitle.FlatAppearance.BorderSize; }
            set { bnTitle.FlatAppearance.BorderSize = value; }
        }

        /// <summary>
        /// The split container's lower panel; Content serialization makes the designer save
        /// controls placed inside it, and CollapseTabControlDesigner enables design mode on it.
        /// </summary>
        [Category("Appearance")]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Panel ContantsPanel
        {
            get { return splitMain.Panel2; }
        }


        public bool IsExpanded { get; set; }

        public Color TitleForeColor
        {
            set { bnTitle.ForeColor = value; }
        }


        /// <summary>
        /// Write-only; the new color shows at once only while collapsed, otherwise on the next
        /// Collapse.
        /// </summary>
        public Color TitleCollapsedBackColor
        {
            set
            {
                m_clrTitleCollapsedBackColor = value;
                OnChangeTitleCollapsedBackColor();
            }
        }

        public Color TitleExpandedBackColor
        {
            set
            {
                m_clrTitleExpandedBackColor = value;
                OnChangeTitleExpandedBackColor();
            }
        }


        private void OnChangeMaxHeight()
        {
            if (IsExpanded)
            {
                this.Height = m_nMaxHeight;
            }
        }

        private void OnChangeMinHeight()
        {
            // In this horizontal split the splitter distance is the title panel's height, and the
            // designer keeps both panels at least 20 pixels.
            splitMain.SplitterDistance = m_nMinHeight;
            Console.WriteLine("{0}", splitMain.Panel1.Height);
        }

        private void OnChangeTitleCollapsedBackColor()
        {
            if (!IsExpanded)
            {
                bnTitle.BackColor = m_clrTitleCollapsedBackColor;
            }
        }

        private void OnChangeTitleExpandedBackColor()
        {
            if (IsExpanded)
            {
                bnTitle.BackColor = m_clrTitleExpandedBackColor;
            }
        }

        private void bnTitle_SizeChanged(object sender, EventArgs e)
        {
        }

        private int m_nMinHeight;
        private int m_nMaxHeight;
        private Color m_clrTitleExpandedBackColor = SystemColors.Control;
        private Color m_clrTitleCollapsedBackColor = SystemColors.ControlDark;
    }
}

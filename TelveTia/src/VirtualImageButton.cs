/*
 * Draws an image-only button onto a parent control and gives it button behavior without a window
 * of its own. The constructor hooks the parent's mouse and click events, and each handler
 * hit-tests the pointer against ButtonBound. Press and release swap the drawn image, hovering
 * swaps the parent's cursor, and a click inside the bound raises Click. The owner calls
 * DrawButton, usually from its paint code. Enabled and Visible both start false, so nothing is
 * drawn or reported until both are set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System;

namespace TelveTia
{
    public class VirtualImageButton
    {
        /// <summary>
        /// Parent cursor saved when hovering begins and restored when the pointer leaves.
        /// </summary>
        private Cursor m_curOldCursor = Cursors.Default;
        /// <summary>
        /// parent must be a real control, since its events are subscribed here at once; name and
        /// index are only stored for the owner to tell buttons apart.
        /// </summary>
        public VirtualImageButton(Control parent = null, string name = "", int index = 0)
        {
            this.Parent = parent;
            this.Visible = false;
            this.Cursor = Cursors.Hand;
            this.Name = name;
            this.Index = index;


            this.Parent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Parent_MouseDown);
            this.Parent.MouseMove += new MouseEventHandler(this.Parent_MouseMove);
            this.Parent.MouseUp += new MouseEventHandler(this.Parent_MouseUp);
            this.Parent.Click += new System.EventHandler(this.Parent_Click);
        }

        private bool CheckBound(Point e)
        {
            return ButtonBound.Contains(e);
        }
        /// <summary>
        /// Lets the owner test a point in parent client coordinates and raise Click itself;
        /// Parent_Click does the same test on each parent click.
        /// </summary>
        public void CheckMouseClick(Point e)
        {
            if (!Enabled || !Visible)
            {
                return;
            }
            if (CheckBound(e))
            {
                if (Click != null)
                {
                    Click(this, new EventArgs());
                }

            }
        }
        /// <summary>
        /// Returns true when the press lands inside the bound, after switching the drawn image to
        /// ImageDown; the owner still has to redraw to show it.
        /// </summary>
        public bool CheckMouseDown(MouseEventArgs mevent)
        {
            if (!Enabled || !Visible)
            {
                return false;
            }
            if (CheckBound(mevent.Location))
            {
                CurrentImage = ImageDown;
                return true;
            }
            return false;
        }
        public bool CheckMouseUp(MouseEventArgs mevent)
        {
            if (!Enabled || !Visible)
            {
                return false;
            }
            if (CheckBound(mevent.Location))
            {
                CurrentImage = ImageUp;
                return true;
            }
            return false;
        }


        /// <summary>
        /// With no Graphics given, it creates one from Parent and disposes it afterward; a Graphics
        /// passed in is left for the caller to dispose. The offsets shift only where the image is
        /// drawn, not ButtonBound, which the hit tests keep using.
        /// </summary>
        public void DrawButton(Graphics g = null, int offsetX = 0, int offsetY = 0)
        {
            if (!Enabled || !Visible)
            {
                return;
            }
            if (m_imgCurrentImage == null)
            {
                return;
            }
            Graphics _g = g;

            if (_g == null)
            {
                if (Parent == null)
                {
                    return;
                }

                _g = Parent.CreateGraphics();
            }

            var bg = ButtonBound;


            if (offsetX != 0 || offsetY != 0)
                bg.Offset(offsetX, offsetY);

            _g.DrawImage(m_imgCurrentImage, bg);


            if (g == null)
            {
                _g.Dispose();
            }


        }

        /// <summary>
        /// Also makes the up image the one drawn, so this call is what first gives DrawButton
        /// something to draw.
        /// </summary>
        public void SetImageUpByKey(ImageList listImage, string key)
        {
            ImageUp = Common.GetImageByKey(listImage, key);
            CurrentImage = ImageUp;
        }
        public void SetImageDownByKey(ImageList listImage, string key)
        {
            ImageDown = Common.GetImageByKey(listImage, key);
        }
        public void SetImageHoverByKey(ImageList listImage, string key)
        {
            ImageHover = Common.GetImageByKey(listImage, key);
        }

        private void Parent_MouseDown(object sender, MouseEventArgs e)
        {
            CheckMouseDown(e);
        }

        /// <summary>
        /// Inside the bound it raises MouseMove, marks the pointer as on and swaps in this button's
        /// cursor; outside, m_bMouseOn makes the leave work run only once per exit. MouseMove is
        /// raised for a hidden button too, since only Enabled is checked here.
        /// </summary>
        private void Parent_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Enabled)
            {
                return;
            }
            bool prevVisible = Visible;


            if (CheckBound(e.Location))
            {

                if (MouseMove != null)
                {
                    MouseMove(this, e);
                }

                m_bMouseOn = true;


                if ((Visible || prevVisible != Visible) && Parent != null && Parent.Cursor != Cursor)
                {
                    // Saving the cursor before replacing it lets the leave branch put back
                    // whatever the parent showed.
                    m_curOldCursor = Parent.Cursor;
                    Parent.Cursor = Cursor;
                    Console.WriteLine("Set hand cursor : {0}", Name);
                }
            }
            else
            {
                if (!m_bMouseOn)
                {
                    return;
                }

                if (MouseLeave != null)
                {
                    MouseLeave(this, e);
                }
                if (Parent != null && Parent.Cursor != m_curOldCursor)
                {
                    Parent.Cursor = m_curOldCursor;
                    Console.WriteLine("Set default cursor : {0}", Name);
                }
                m_bMouseOn = false;
            }
        }

        private void Parent_MouseUp(object sender, MouseEventArgs e)
        {
            CheckMouseUp(e);
        }

        private void Parent_Click(object sender, EventArgs e)
        {
            // Click carries no location, so the pointer's screen position is converted to parent
            // client coordinates for the hit test.
            Point pt = Parent.PointToClient(Cursor.Position);


            Console.WriteLine("Current Mouse Pointer : {0}", pt);


            if (Enabled && Visible && CheckBound(pt))
            {

                if (Click != null)
                {
                    Click(this, new EventArgs());
                }
            }


        }

        private void OnChangeVisiable()
        {
            if (VisibleChanged != null)
            {
                VisibleChanged(this, new EventArgs());
            }
        }

        #region Properties

        public string Name { get; set; }

        public Image ImageUp { get; set; }

        public Image ImageDown { get; set; }

        public Image ImageHover { get; set; }

        public int Index { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// VisibleChanged fires only on a real change; assigning the current value does nothing.
        /// </summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set
            {
                if (m_bVisible == value)
                {
                    return;
                }

                m_bVisible = value;
                OnChangeVisiable();


            }
        }


        public bool ShowAlways { get; set; }

        public Control Parent { get; set; }

        public Rectangle ButtonBound { get; set; }

        public Cursor Cursor { get; set; }

        /// <summary>
        /// Null assignments are ignored, so if an image lookup yields null the previously drawn
        /// image stays.
        /// </summary>
        private Image CurrentImage
        {
            get { return m_imgCurrentImage; }
            set
            {
                if (value == null)
                {
                    return;
                }
                m_imgCurrentImage = value;
            }
        }
        #endregion


        #region Events
        public event EventHandler VisibleChanged;
        public event EventHandler Click;

        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseLeave;
        #endregion

        private bool m_bVisible = false;
        private Image m_imgCurrentImage = null;
        private bool m_bMouseOn = false;
    }
}

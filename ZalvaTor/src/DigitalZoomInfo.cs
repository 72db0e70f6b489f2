/*
 * Tracks a digital zoom as a rectangle over the source image, in image pixels. The rectangle can
 * be set from a zoom level anchored at a point, from a selection dragged on the display, from a
 * pan drag, from a position in a smaller legend frame, or from a change of image size. Callers set
 * points through PointStart, PointEnd and PointMove, call one of the Save, Change or Move methods,
 * and then read ZoomImageRect or ZoomImageFlipRect. SaveZoomRectangleEx, SaveZoomRectangle and
 * MoveZoomRectangle store the rectangle's Y measured from the image bottom, and ZoomImageFlipRect
 * converts it to a top-origin Y. ResetZoomRectangle sets the image size and the full-image
 * rectangle that the other methods scale and clamp against.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvaTor
{
    public class DigitalZoomInfo
    {
        public enum ENUM_MODE
        {
            NONE,
            ZOOM,
            MOVE
        }

        public ENUM_MODE Mode { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Write-only. Starts a pan drag at the given point and clears the last move, so
        /// MoveZoomRectangle measures its first offset from this point.
        /// </summary>
        public Point PointMove { set { m_ptLastMove = new Point(0, 0); m_ptStartMove = value; } }
        public Point PointStart { get; set; }
        public Point PointEnd { get; set; }
        public bool IsDigitalZoomReady { get; set; }
        public bool IgnorePoints { get; set; }
        /// <summary>
        /// Zoom level, clamped to 0..17. Each step shrinks the visible part by 5% of the image per
        /// axis, so level 17 leaves 15% (see ZoomRate).
        /// </summary>
        public int ZoomValue
        {
            get
            {
                return m_nZoomValue;
            }

            set
            {
                if (value < 0)
                    value = 0;
                else
                {
                    if (value > 17)
                        value = 17;
                }

                if (m_nZoomValue != value)
                {
                    m_nZoomValue = value;
                }
            }
        }

        /// <summary>
        /// Fraction of the image shown per axis at the current level; for example, level 10 gives 1
        /// - 0.5 = 0.5.
        /// </summary>
        public float ZoomRate { get { return 1.0f - 0.05f * m_nZoomValue; } }

        public Rectangle ZoomImageRect
        {
            get
            {
                return m_rcZoomImage;
            }
        }

        /// <summary>
        /// The same rectangle with Y flipped between bottom-origin and top-origin. For image height
        /// 1000 and a rectangle with Y 100 and height 300, the result has Y 1000 - 400 = 600.
        /// </summary>
        public Rectangle ZoomImageFlipRect {
            get
            {
                return new Rectangle(m_rcZoomImage.Left, m_nImageHeight - m_rcZoomImage.Bottom, m_rcZoomImage.Width, m_rcZoomImage.Height);
            }
        }


        /// <summary>
        /// Current zoom window in image pixels. Width and height both zero means it has no size yet
        /// (see SaveZoomRectangle).
        /// </summary>
        Rectangle m_rcZoomImage;


        int m_nZoomValue;
        int m_nLastZoomValue;
        /// <summary>
        /// Anchor used by SaveZoomRectangleEx, already scaled into image pixels by
        /// SetZoomCenterPoint.
        /// </summary>
        Point m_ptZoomCenterPoint;
        /// <summary>
        /// Image size the window is scaled and clamped against. It is set by ResetZoomRectangle,
        /// SaveZoomRectangleEx, ChangeZoomRectangle, and by SaveZoomRectangle when the window is
        /// empty.
        /// </summary>
        int m_nImageWidth;
        int m_nImageHeight;

        /// <summary>
        /// Pan positions: the drag start set through PointMove and the last pointer position
        /// MoveZoomRectangle applied.
        /// </summary>
        Point m_ptLastMove;
        Point m_ptStartMove;

        /// <summary>
        /// Starts disabled at zoom level 1. The window stays empty until ResetZoomRectangle,
        /// ChangeZoomRectangle or SaveZoomRectangle gives it a size.
        /// </summary>
        public DigitalZoomInfo()
        {
            Enabled = false;
            Mode = ENUM_MODE.NONE;
            IsDigitalZoomReady = false;
            m_nZoomValue = 1;
            IgnorePoints = false;
        }

        /// <summary>
        /// Converts the selection corners from client to screen coordinates and draws a dashed
        /// reversible frame between them. Drawing again with unchanged points removes the frame.
        /// </summary>
        public void DrawReversibleFrame(Control parent)
        {
            Point sp = new Point(0, 0);
            Point ep = new Point(0, 0);
            // PointToScreen runs on the control's thread; Invoke blocks until sp and ep are set.
            if (parent.InvokeRequired)
            {
                parent.Invoke(new Action(() =>
                {
                    sp = parent.PointToScreen(this.PointStart);
                    ep = parent.PointToScreen(this.PointEnd);
                }));
            }
            else
            {
                sp = parent.PointToScreen(PointStart);
                ep = parent.PointToScreen(PointEnd);
            }
            ControlPaint.DrawReversibleFrame(new Rectangle(sp.X, sp.Y, ep.X - sp.X, ep.Y - sp.Y), Color.Black, FrameStyle.Dashed);
        }

        /// <summary>
        /// Maps a display point into image pixels by the image/display ratio per axis: x 200 on an
        /// 800-wide display over a 1600-wide image gives 400. A zero image size leaves the previous
        /// center unchanged.
        /// </summary>
        public void SetZoomCenterPoint(Point pt, int dwidth, int dheight, int iwidth, int iheight)
        {
            if (iwidth == 0 || iheight == 0)
                return;

            m_ptZoomCenterPoint.X = (int)(pt.X * ((float)iwidth / dwidth));
            m_ptZoomCenterPoint.Y = (int)(pt.Y * ((float)iheight / dheight));
        }

        /// <summary>
        /// Makes the window the whole image, records the image size, clears readiness and puts all
        /// drag points at the origin.
        /// </summary>
        public void ResetZoomRectangle(int iwidth, int iheight)
        {
            m_rcZoomImage.X = 0;
            m_rcZoomImage.Y = 0;
            m_rcZoomImage.Width = iwidth;
            m_rcZoomImage.Height = iheight;

            m_nImageWidth = iwidth;
            m_nImageHeight = iheight;
            IsDigitalZoomReady = false;

            this.PointEnd = this.PointStart = this.PointMove = new Point(0, 0);
        }

        /// <summary>
        /// Moves the window without resizing it, so its corner matches (left, top) given in a
        /// legendwidth by legendheight frame. For example, left 50 in a 200-wide frame over a
        /// 1000-wide image gives X 250. The result is then clamped inside the image.
        /// </summary>
        public void SaveZoomRectangleFromZoomObject(int left, int top, int legendwidth, int legendheight)
        {
            int nLeft = (int)(left * ((float)m_nImageWidth / legendwidth));
            int nTop = (int)(top * ((float)m_nImageHeight / legendheight));

            if (nLeft < 0)
                nLeft = 0;

            if (nLeft + m_rcZoomImage.Width > m_nImageWidth)
                nLeft = m_nImageWidth - m_rcZoomImage.Width;

            if (nTop < 0)
                nTop = 0;

            if (nTop + m_rcZoomImage.Height > m_nImageHeight)
                nTop = m_nImageHeight - m_rcZoomImage.Height;

            m_rcZoomImage.X = nLeft;
            m_rcZoomImage.Y = nTop;

            Console.WriteLine("GetZoomRectangle : {0}", m_rcZoomImage);
        }

        /// <summary>
        /// Recomputes the window from the zoom level around the center point. Returns true with
        /// IsDigitalZoomReady false when the level is 0 or a center coordinate is 0. Returns false
        /// when the level equals m_nLastZoomValue. Otherwise it returns true with a new window.
        /// </summary>
        public bool SaveZoomRectangleEx(int iwidth, int iheight)
        {
            if (m_nZoomValue == 0 || m_ptZoomCenterPoint.X == 0 || m_ptZoomCenterPoint.Y == 0)
            {
                this.IsDigitalZoomReady = false;
                return true;
            }

            if (m_nLastZoomValue == m_nZoomValue)
                return false;

            m_nImageWidth = iwidth;
            m_nImageHeight = iheight;

            float ratio = 1.0f - 0.05f * m_nZoomValue;
            int width = (int)(iwidth * ratio);
            int height = (int)(iheight * ratio);

            // Starting the window center*(1-ratio) before the center keeps the anchor at the same
            // relative position. With image width 1000, level 10 (ratio 0.5) and center X 400, the
            // width is 500 and left is 200, so the anchor sits at 200/500 = 0.4 of the window, as
            // it did at 400/1000 of the image.
            int nHalfWidth = (int)(m_ptZoomCenterPoint.X * ratio);
            int nHalfHeight = (int)(m_ptZoomCenterPoint.Y * ratio);

            int nLeft = m_ptZoomCenterPoint.X - nHalfWidth;
            int nTop = m_ptZoomCenterPoint.Y - nHalfHeight;

            // These clamps shift the window back inside the image rather than shrinking it.
            if (nLeft < 0)
                nLeft = 0;

            if (nLeft + width > iwidth)
                nLeft = iwidth - width;

            if (nTop < 0)
                nTop = 0;

            if (nTop + height > iheight)
                nTop = iheight - height;

            // Converts the top edge to a bottom-origin Y: with image height 1000, top 100 and
            // height 500, the result is 400.
            nTop = iheight - (nTop + height);

            m_rcZoomImage = new Rectangle(nLeft, nTop, width, height);

            Console.WriteLine("GetZoomRectangle : {0}, {1}, {2}, {3}", nLeft, nTop, width, height);

            this.IsDigitalZoomReady = true;

            return true;
        }

        /// <summary>
        /// Zooms into a selection drawn on the display. The selection is widened to the display's
        /// aspect ratio, centered, kept inside the display, then mapped into the current window, so
        /// repeated selections zoom further. iwidth and iheight are used only when the window is
        /// empty. Returns false without changes when the drag is under 2 pixels along either axis.
        /// </summary>
        public bool SaveZoomRectangle(Rectangle rcDisplay, int iwidth = 0, int iheight = 0)
        {
            if (m_rcZoomImage.Width == 0 && m_rcZoomImage.Height == 0)
            {
                m_rcZoomImage.Width = iwidth;
                m_rcZoomImage.Height = iheight;
                m_nImageWidth = iwidth;
                m_nImageHeight = iheight;
            }

            if ( Math.Abs(PointStart.X - PointEnd.X) < 2  ||  Math.Abs(PointStart.Y - PointEnd.Y) < 2)
            {
                return false;
            }

            // Normalises the corners so a drag in any direction works, and makes them relative to
            // the display's top-left corner.
            PointF sp = new PointF((float)(Math.Min(PointStart.X, PointEnd.X) - rcDisplay.Left), (float)(Math.Min(PointStart.Y, PointEnd.Y) - rcDisplay.Top));
            PointF ep = new PointF((float)(Math.Max(PointStart.X, PointEnd.X) - rcDisplay.Left), (float)(Math.Max(PointStart.Y, PointEnd.Y) - rcDisplay.Top));

            int centerx = (int)(sp.X + (ep.X - sp.X) / 2.0);
            // centery is measured from the display bottom, so the top computed below is a
            // bottom-origin Y.
            int centery = (int)(rcDisplay.Height - (sp.Y  + (ep.Y - sp.Y) / 2.0));

            // Each axis grows to match the display's aspect ratio. On 800x600, a 200x100 drag
            // gives height 200*0.75 = 150 and width 100*1.33 = 133; taking the larger values
            // yields 200x150.
            int height = (int)((ep.X - sp.X) * ((float)rcDisplay.Height / rcDisplay.Width));
            int width = (int)((ep.Y - sp.Y) * ((float)rcDisplay.Width / rcDisplay.Height));

            width = (int)Math.Max(ep.X - sp.X, width);
            height = (int)Math.Max(ep.Y - sp.Y, height);

            int left = centerx - width / 2;
            int top = centery - height / 2;

            if (left < 0)
                left = 0;

            if (left + width > rcDisplay.Width)
                left = rcDisplay.Width - width;

            if (top < 0)
                top = 0;

            if (top + height > rcDisplay.Height)
                top = rcDisplay.Height - height;

            // Scales display pixels into the current window's image pixels and adds its corner.
            // With window X 100 and width 400 on an 800-wide display, left 200 becomes 100 +
            // 200*0.5 = 200.
            left = (int)(this.m_rcZoomImage.X + left * ((float)m_rcZoomImage.Width / rcDisplay.Width));
            width = (int)(width * ((float)m_rcZoomImage.Width / rcDisplay.Width));

            top = (int)(this.m_rcZoomImage.Y + top * ((float)m_rcZoomImage.Height / rcDisplay.Height));
            height = (int)(height * ((float)m_rcZoomImage.Height / rcDisplay.Height));

            m_rcZoomImage = new Rectangle(left, top, width, height);

            Console.WriteLine("GetZoomRectangle : {0}, {1}, {2}, {3}", left, top, width, height);
            return true;
        }

        /// <summary>
        /// Rescales the window when the image size changes, keeping its proportional position and
        /// size, then clamps it. Returns false when the size is unchanged or both dimensions are
        /// zero.
        /// </summary>
        public bool ChangeZoomRectangle(int iwidth, int iheight)
        {
            if (m_nImageWidth == iwidth && m_nImageHeight == iheight)
                return false;

            if (iwidth == 0 && iheight == 0)
                return false;

            double xratio = (double)iwidth / m_nImageWidth;
            double yratio = (double)iheight / m_nImageHeight;

            // An empty window becomes the whole new image instead of being scaled.
            if ( m_rcZoomImage.Width == 0 ||  m_rcZoomImage.Height ==0)
            {
                m_rcZoomImage.X = 0;
                m_rcZoomImage.Y = 0;
                m_rcZoomImage.Width = iwidth;
                m_rcZoomImage.Height = iheight;
            }
            else
            {
                m_rcZoomImage.X = (int)(m_rcZoomImage.X * xratio);
                m_rcZoomImage.Y = (int)(m_rcZoomImage.Y * yratio);

                m_rcZoomImage.Width = (int)(m_rcZoomImage.Width * xratio);
                m_rcZoomImage.Height = (int)(m_rcZoomImage.Height * yratio);

                // Width and height are capped first, so the position corrections below cannot go
                // negative.
                if (m_rcZoomImage.Width > iwidth)
                    m_rcZoomImage.Width = iwidth;

                if (m_rcZoomImage.Height > iheight)
                    m_rcZoomImage.Height = iheight;

                if (m_rcZoomImage.X + m_rcZoomImage.Width > iwidth)
                    m_rcZoomImage.X = iwidth - m_rcZoomImage.Width;

                if (m_rcZoomImage.Y + m_rcZoomImage.Height > iheight)
                    m_rcZoomImage.Y = iheight - m_rcZoomImage.Height;
            }

            m_nImageWidth = iwidth;
            m_nImageHeight = iheight;

            Console.WriteLine("GetZoomRectangle : {0}, {1}, {2}, {3}", m_rcZoomImage.X, m_rcZoomImage.Y, m_rcZoomImage.Width, m_rcZoomImage.Height);

            return true;
        }

        /// <summary>
        /// Pans the window by the pointer movement, opposite to the drag: dragging 30 pixels right
        /// moves it 30 left. The window is clamped inside the image. Returns false when the pointer
        /// has not moved since the last call.
        /// </summary>
        public bool MoveZoomRectangle(int x, int y, Rectangle rcDisplay)
        {
            if (m_ptLastMove.X == x && m_ptLastMove.Y == y)
            {
                return false;
            }

            int nOffsetX = 0;
            int nOffsetY = 0;

            Console.WriteLine("Move ({0}, {1}) - ({2}, {3})", m_ptStartMove.X, m_ptStartMove.Y, x, y);

            // The pan moves image pixels one per display pixel.
            // (0,0) means no move since PointMove was set, so the offset is taken from the drag
            // start; a real move to (0,0) is treated the same way.
            if (m_ptLastMove.X == 0 && m_ptLastMove.Y == 0)
            {
                nOffsetX = m_ptStartMove.X - x;
                nOffsetY = m_ptStartMove.Y - y;
            }
            else
            {
                nOffsetX = m_ptLastMove.X - x;
                nOffsetY = m_ptLastMove.Y - y;
            }

            // The offset and clamps work in top-origin coordinates, matching the pointer's Y; the
            // result is flipped back to bottom-origin before it is stored.
            Rectangle tempZoom = this.ZoomImageFlipRect;
            tempZoom.Offset(nOffsetX, nOffsetY);

            if ( tempZoom.Left < 0)
            {
                tempZoom.X = 0;
            }
            else if( tempZoom.Right > m_nImageWidth)
            {
                tempZoom.X = m_nImageWidth - tempZoom.Width;
            }

            if (tempZoom.Top < 0)
            {
                tempZoom.Y = 0;
            }
            else if (tempZoom.Bottom > m_nImageHeight)
            {
                tempZoom.Y = m_nImageHeight - tempZoom.Height;
            }

            tempZoom.Y = m_nImageHeight - tempZoom.Bottom;
            m_rcZoomImage = tempZoom;

            // Remembered so the next call applies only the movement since this one.
            m_ptLastMove.X = x;
            m_ptLastMove.Y = y;

            return true;
        }
    }
}

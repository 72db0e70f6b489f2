/*
 * Checks the TelveTia and ZalvaTor WinForms controls by docking each one into a real, shown Form,
 * then checking tree structure, raised events and rendered pixels. Host builds the form and
 * PixelAt samples what a control draws. ShowFrame feeds a two-colour RGB24 frame into viewer slot
 * 0 of a ViewerGroup, and three tests use it to check drawing, snapshot saving and which thread
 * repaint requests arrive on. Tests that wait for asynchronous work loop on Application.DoEvents
 * or call PriviNorApp.Until rather than blocking, so the form keeps processing messages meanwhile.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DorreBex;
using TelveTia;
using Xunit;
using ZalvaTor;

namespace SuiteTests
{
    // TelveTia's and ZalvaTor's controls, shown in a form (run under Xvfb).
    public class ControlsTests
    {
        /// <summary>
        /// Returns the form so callers can dispose it with using, which also disposes the docked
        /// control. DockStyle.Fill gives the control the whole 960x400 client area, and the
        /// layout-dependent assertions rely on that size.
        /// </summary>
        static Form Host(Control control)
        {
            Form form = new Form { ClientSize = new Size(960, 400) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            // One message pump lets the layout and first paint that follow Show run before the
            // caller inspects the control.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Renders the control offscreen with DrawToBitmap instead of reading the screen, so
        /// another window covering it does not matter. pt must lie inside the control's size, or
        /// GetPixel throws.
        /// </summary>
        static Color PixelAt(Control control, Point pt)
        {
            using (Bitmap bmp = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
                return bmp.GetPixel(pt.X, pt.Y);
            }
        }

        [Fact]
        public void DeviceTreeBuildsSiteWithCamerasAndFindsCameraByName()
        {
            DeviceTreeView tree = new DeviceTreeView();
            using (Host(tree))
            {
                // The site and both cameras carry 7 in the ninth argument. Car Park is the only
                // item whose first two arguments are 1, so FindTreeNodeByCamera(7, 1) must return
                // it.
                GroupItemData site = new GroupItemData(7, 0, "Lobby NVR", null, GroupItemData.ITEMTYPE_SITE, "", 0, "", 7, "Lobby NVR", -1, "", 0, 0);
                GroupItemDataList cameras = new GroupItemDataList();
                cameras.Add(new GroupItemData(0, 0, "Front Door", null, GroupItemData.ITEMTYPE_CAMERA, "", -1, "", 7, "Lobby NVR", -1, "", 0, 0));
                cameras.Add(new GroupItemData(1, 1, "Car Park", null, GroupItemData.ITEMTYPE_CAMERA, "", -1, "", 7, "Lobby NVR", -1, "", 0, 0));
                // A null parent adds the site at the root. The returned node holds one child per
                // camera in list order, which is why Nodes[1] is Car Park.
                TreeNode siteNode = tree.AddDeviceGroupListToParent(null, site, cameras, false, true);

                Assert.Equal(2, siteNode.Nodes.Count);
                Assert.True(DeviceTreeView.IsNodeTypeSite(siteNode));
                Assert.Same(siteNode.Nodes[1], tree.FindTreeNodeByCamera(7, 1));

                bool done = false;
                // SearchByName reports completion through the callback, so the loop pumps messages
                // until done is set. "car" differs in case from "Car Park" yet still matches it
                // and only it, which gives a count of 1 and selects that node.
                tree.SearchByName("car", true, (s, e) => done = true);
                while (!done) Application.DoEvents();
                Assert.Equal(1, tree.SearchedCount);
                Assert.Equal(new[] { siteNode.Nodes[1] }, tree.TreeView.SelectedNodes);

                // An input whose site is not loaded goes under an alarm node at the root.
                tree.VisibleAlarmDevices = true;
                // The last argument, 99, matches nothing loaded here, because only site 7 exists.
                TreeNode input = tree.AddDeviceItemList(new DeviceItemData(20, 0, "Door contact", null, GroupItemData.ITEMTYPE_INPUT, 99));
                Assert.Equal(tree.DefaultAlarmTitle, input.Parent.Text);
                Assert.Null(input.Parent.Parent);
            }
        }

        [Fact]
        public void CollapseExpandPanelAnimatesAndStopsWhereItsDockHoldsIt()
        {
            CollapseExpandPanel panel = new CollapseExpandPanel { AnimateEffect = true };
            using (Form form = Host(new Panel()))
            {
                // The animated panel sits inside a plain Panel, not the form, so its Height can
                // change freely until Dock is set below.
                form.Controls[0].Controls.Add(panel);
                panel.MaxHeight = 200;
                // Collapsing steps the height down while the form keeps drawing.
                System.Collections.Generic.HashSet<int> heights = new System.Collections.Generic.HashSet<int>();
                panel.Collapse();
                Assert.True(PriviNorApp.Until(() => { heights.Add(panel.Height); return panel.Height == panel.MinHeight; }));
                // More than 10 distinct heights show that the collapse passed through intermediate
                // steps instead of jumping from MaxHeight 200 straight to MinHeight.
                Assert.True(heights.Count > 10);

                // Docked to fill, the height cannot shrink: collapsing ends and the form keeps running.
                panel.Dock = DockStyle.Fill;
                panel.Collapse();
                int ticks = 0;
                // The condition only counts its own evaluations. Passing 20 shows that messages
                // are still processed while this collapse cannot reach MinHeight.
                Assert.True(PriviNorApp.Until(() => ++ticks > 20));
            }
        }

        [Fact]
        public void TimelineMarksRecordedSpanAndMapsClickToTime()
        {
            TimelineList list = new TimelineList();
            using (Host(list))
            {
                list.SelectMode = TimelineList.ENUM_SELECTMODE.ASYNCHRONOUS;
                TimelineGrid grid = list.TimelineTable.TimelineGrid;
                TimeDurationList spans = new TimeDurationList();
                // Row 0 gets one recorded span from 10:00 to 12:00. 11:00 is its midpoint and
                // 03:00 lies well outside it.
                spans.Add(new TimeDuration(new TimeSpan(10, 0, 0), new TimeSpan(12, 0, 0)));
                list.SetRowData(0, spans);

                Point inside = new Point(grid.GetLocationXByTime(new TimeSpan(11, 0, 0)), 15);
                // The expected colour is the data-type-0 brush's colour. ToArgb is compared
                // because Color equality also compares whether a colour is named.
                Color recorded = ((SolidBrush)grid.GetDataTypeBrush(0)).Color;
                Assert.Equal(recorded.ToArgb(), PixelAt(grid, inside).ToArgb());
                Assert.NotEqual(recorded.ToArgb(), PixelAt(grid, new Point(grid.GetLocationXByTime(new TimeSpan(3, 0, 0)), 15)).ToArgb());

                int clickedRow = -1;
                TimeSpan clicked = TimeSpan.Zero;
                list.OnTableGridClick += (s, row, ts) => { clickedRow = row; clicked = ts; };
                // OnMouseClick is protected, so reflection calls it directly to simulate a left
                // click at the x position of 11:00.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, inside.X, inside.Y, 0) });
                Assert.Equal(0, clickedRow);
                // Mapping a pixel back to a time is only as fine as one pixel's width. The range
                // brackets 11:00, which is 660 minutes, by two minutes either side.
                Assert.InRange(clicked.TotalMinutes, 658, 662);
            }
        }
    
        // Shows a viewer holding an RGB24 frame (B,G,R bytes, top-down): upper half blue, lower half red.
        static Viewer ShowFrame(ViewerGroup group, int w, int h)
        {
            // Three bytes per pixel. Pixels with index below w*h/2 set byte 0 (blue) and the rest
            // set byte 2 (red); for 64x48 that is pixels 0 to 1535 blue, the first 24 rows, and
            // 1536 to 3071 red.
            byte[] frame = new byte[w * h * 3];
            for (int i = 0; i < w * h; i++)
                frame[i * 3 + (i < w * h / 2 ? 0 : 2)] = 255;
            // Pinning stops the garbage collector from moving the array while its address is
            // passed to SetImageData. The pin is released as soon as the call returns.
            GCHandle pin = GCHandle.Alloc(frame, GCHandleType.Pinned);
            // Index 0 is the same slot that GetViewerByIndex returns below.
            group.SetImageData(0, w, h, frame.Length, 1, pin.AddrOfPinnedObject(), DateTime.Now);
            pin.Free();
            Application.DoEvents();
            return group.GetViewerByIndex(0);
        }

        [Fact]
        public void ViewerDrawsTheFrameItIsGiven()
        {
            ViewerGroup group = new ViewerGroup { InitialPlayMode = ENUM_PLAYMODE.PLAYBACK, ViewTemplate = new ViewTemplate(1, 1) };
            using (Host(group))
            {
                Viewer viewer = ShowFrame(group, 64, 48);
                // Height/3 falls inside the blue upper half and Height*3/4 inside the red lower
                // half, away from the boundary where scaling could blend the two colours.
                Assert.Equal(Color.Blue.ToArgb(), PixelAt(viewer, new Point(viewer.Width / 2, viewer.Height / 3)).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), PixelAt(viewer, new Point(viewer.Width / 2, viewer.Height * 3 / 4)).ToArgb());
            }
        }

        [Fact]
        public void ViewerSavesTheFrameAsSnapshot()
        {
            ViewerGroup group = new ViewerGroup { InitialPlayMode = ENUM_PLAYMODE.PLAYBACK, ViewTemplate = new ViewTemplate(1, 1) };
            using (Host(group))
            {
                // The path is built with a backslash, and the Bitmap load below swaps it for
                // forward slashes so the file opens on a Unix file system.
                string error, file = Path.GetTempPath() + "\\controls-snapshot.jpg";
                // At 66 pixels wide each row takes 198 bytes, which is not a multiple of 4, unlike
                // the 64-wide frames elsewhere. Any error text goes into the assertion message.
                Assert.True(ShowFrame(group, 66, 48).SaveSnapshotImage(file, false, out error), error);
                using (Bitmap saved = new Bitmap(file.Replace('\\', '/')))
                {
                    // y 12 and y 36 fall in the blue and red halves of the 48-row frame.
                    // Thresholds are used instead of exact values to allow for JPEG compression.
                    Assert.True(saved.GetPixel(33, 12).B > 200 && saved.GetPixel(33, 12).R < 50);
                    Assert.True(saved.GetPixel(33, 36).R > 200 && saved.GetPixel(33, 36).B < 50);
                }
            }
        }

        [Fact]
        public void ViewerAsksForRepaintsFromTheStreamThreadOnTheUiThread()
        {
            // Mono's invalid-area list is not thread-safe: a new frame size or status from the stream thread
            // must repaint through the UI thread.
            ViewerGroup group = new ViewerGroup { InitialPlayMode = ENUM_PLAYMODE.PLAYBACK, ViewTemplate = new ViewTemplate(1, 1) };
            using (Host(group))
            {
                Viewer viewer = ShowFrame(group, 64, 48);
                Thread ui = Thread.CurrentThread;
                int onUi = 0, elsewhere = 0;
                // ui is captured before the worker starts, so each Invalidated event is counted by
                // the thread that raised it.
                viewer.Invalidated += (s, e) => { if (Thread.CurrentThread == ui) onUi++; else elsewhere++; };
                Thread stream = new Thread(() => { viewer.OnChangeRatioMode(); viewer.OnStatus(ENUM_WAITINGSTATUS.WAITING); });
                stream.Start();
                // Waits until the worker has ended and at least two invalidations have arrived, so
                // elsewhere is checked only after both calls have had effect.
                Assert.True(PriviNorApp.Until(() => !stream.IsAlive && onUi + elsewhere >= 2));
                Assert.Equal(0, elsewhere);
            }
        }

        [Fact]
        public void ViewerGroupLaysOutCustomTemplateCells()
        {
            // 3x3 grid: one 2x2 pane at the top left and five single cells around it.
            ConfUserViewTemplate.ST_USERVIEWTEMPLATE template = new ConfUserViewTemplate.ST_USERVIEWTEMPLATE { columns = 3, rows = 3 };
            // Each row is {row, col, span}, and span fills both rowspan and colspan. So item 0 is
            // the 2x2 pane at (0,0) and item 5 is the single cell at (2,2).
            int[,] cells = { { 0, 0, 2 }, { 0, 2, 1 }, { 1, 2, 1 }, { 2, 0, 1 }, { 2, 1, 1 }, { 2, 2, 1 } };
            template.items = new ConfUserViewTemplate.ST_EXTRAITEM[6];
            for (int i = 0; i < 6; i++)
                template.items[i] = new ConfUserViewTemplate.ST_EXTRAITEM { id = i, row = cells[i, 0], col = cells[i, 1], rowspan = cells[i, 2], colspan = cells[i, 2] };

            ViewerGroup group = new ViewerGroup { InitialPlayMode = ENUM_PLAYMODE.PLAYBACK };
            using (Form form = Host(group))
            {
                // At 600x600, each of the 3 columns and rows is about 200 pixels. So the big pane
                // is about 400 square and the last cell starts near (400, 400); the ranges allow
                // for borders.
                form.ClientSize = new Size(600, 600);
                group.ViewTemplate = ViewTemplate.ConvertViewTemplate(template);
                Application.DoEvents();

                Assert.Equal(6, group.GetCurrentSplits());
                Rectangle big = group.GetViewerByIndex(0).Bounds, last = group.GetViewerByIndex(5).Bounds;
                Assert.InRange(big.Width, 380, 400);
                Assert.InRange(big.Height, 380, 400);
                Assert.InRange(last.X, 400, 410);
                Assert.InRange(last.Y, 400, 410);
            }
        }
    }
}

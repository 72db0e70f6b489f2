/*
 * Shows a small borderless, topmost window with a message and a marquee progress bar. Each public
 * member checks InvokeRequired and, when called from another thread, runs its work through Invoke
 * on the form's UI thread, so a worker can show, update, hide or close it. Show centers on the
 * screen, while ShowEx makes the form owned by a parent and centers it over that owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;

namespace TelveTia
{
    public partial class WaitStatusForm : Form
    {

        public WaitStatusForm()
        {
            InitializeComponent();
        }

        public string Message
        {
            set
            {
                if (InvokeRequired)
                {
                    Invoke((Action)(() => { lblMessage.Text = value; }));
                }
                else
                {
                    lblMessage.Text = value;
                }
            }
        }

        public void Show(string message, int timeout=0)
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() =>
                {
                    this.Message = message;
                    Visible = true;
                    base.Show();
                    // Update paints the form right away, so the message appears even if the
                    // calling thread stays busy afterward.
                    Update();


                }));
            }
            else
            {
                this.Message = message;
                Visible = true;
                base.Show();
                Update();
            }


        }

        /// <summary>
        /// Keeps the form hidden while it is shown with an owner and moved, then makes it visible,
        /// so it does not first appear at its default place.
        /// </summary>
        public void ShowEx(IWin32Window parent, string message, FormStartPosition startlocation = FormStartPosition.CenterParent, int timeout=0)
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() =>
                {
                    this.Message = message;
                    Visible = false;

                    base.Show(parent);

                    if (startlocation == FormStartPosition.CenterParent)
                    {
                        MoveCenter();
                    }
                    else
                    {
                        StartPosition = FormStartPosition.CenterScreen;
                    }

                    Visible = true;
                    Update();
                }));
            }
            else
            {
                this.Message = message;

                Visible = false;

                base.Show(parent);
                if (startlocation == FormStartPosition.CenterParent)
                {
                    MoveCenter();
                }
                else
                {
                    StartPosition = FormStartPosition.CenterScreen;
                }
                Visible = true;
                Update();
            }

        }


        /// <summary>
        /// Centers over Owner and clamps negative coordinates to 0. Example: owner at (100, 50)
        /// sized 800×600 and this form 426×51 give x = 100 + 187 = 287 and y = 50 + 274 = 324,
        /// integer division dropping the half. With no owner the form stays where it is.
        /// </summary>
        private void MoveCenter()
        {

            if (Owner == null)
            {
                return;
            }

            StartPosition = FormStartPosition.Manual;

            int x_pos = Owner.Location.X + (Owner.Width - Width) / 2;
            int y_pos = Owner.Location.Y + (Owner.Height - Height) / 2;

            Location = new System.Drawing.Point(Math.Max(x_pos, 0), Math.Max(y_pos, 0));


        }

        /// <summary>
        /// Close and Hide must run on the UI thread, so calls from other threads go through Invoke,
        /// which waits until the form has handled them.
        /// </summary>
        public void InvokeSafeClose()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() => { this.Close(); }));
            }
            else
            {
                this.Close();
            }
        }

        public void InvokeSafeHide()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() => { this.Hide(); }));
            }
            else
            {
                this.Hide();
            }
        }



    }
}

/*
 * A ListView with double-buffered painting that also routes window messages to OnNotifyMessage.
 * Messages with code 0x14 skip the base handler; every other code reaches it.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace TelveTia
{
    public class ListViewEx : ListView
    {
        private IContainer components;

        public ListViewEx()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Without this style, OnNotifyMessage is never called.
            SetStyle(ControlStyles.EnableNotifyMessage, true);
        }

        protected override void OnNotifyMessage(Message m)
        {

            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}

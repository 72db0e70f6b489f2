/*
 * Makes a ToolStrip respond to a left-button release that comes without a matching press, by
 * sending it a press first.
 */
using System.Windows.Forms;

namespace ZalvaTor
{
    public class MyToolStrip : ToolStrip
    {
        const uint WM_LBUTTONDOWN = 0x0201;
        const uint WM_LBUTTONUP = 0x0202;
        /// <summary>
        /// Static, so one flag is shared by every MyToolStrip instance.
        /// </summary>
        static bool down = false;
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONUP)
            {
                if (down == false)
                {//如果没有WM_LBUTTONDOWN消息就发生，则重发一个Down消息给ToolStrip。
                    // Reuses the same message and swaps only its code, then restores it so the
                    // real release still goes to the base handler below.
                    m.Msg = (int)WM_LBUTTONDOWN;
                    base.WndProc(ref m);
                    m.Msg = (int)WM_LBUTTONUP;
                }
            }
            if (m.Msg == WM_LBUTTONDOWN)
            {
                down = true;
            }
            if (m.Msg == WM_LBUTTONUP)
            {
                down = false;
            }
            base.WndProc(ref m);
        }
    }
}

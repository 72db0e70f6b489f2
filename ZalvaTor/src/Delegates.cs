/*
 * Declares shared event handler signatures, three of which return bool so the raiser can read a
 * result. StreamEventHandler defaults format to 1, so callers invoking it may leave that argument
 * out.
 */
using System;
using System.Windows.Forms;


namespace ZalvaTor
{
    public delegate bool BeforeDragDropEventHandler(object sender, DragEventArgs e);
    public delegate bool BeforeMoveDragDropEventHandler(object source, object dest);
    public delegate void ButtonEventHandler(object sender, bool check);
    public delegate void ButtonEventWithParameterHandler(object sender, int value);
    public delegate void PTZEventHandler(object sender, int command, bool isdown);
    public delegate bool StreamEventHandler(object sender, int deviceid, int channel, int subtype, int format=1);
    public delegate void TimeEventHandler(object sender, TimeSpan ts);
}

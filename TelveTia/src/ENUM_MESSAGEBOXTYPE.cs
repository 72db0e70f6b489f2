/*
 * Lists four message box kinds numbered 0 to 3, ERROR first.
 */
using System.IO.Compression;
using System.Windows.Forms;



namespace TelveTia
{
    public enum ENUM_MESSAGEBOXTYPE { ERROR = 0, WARNING, INFO, QUESTION };

}

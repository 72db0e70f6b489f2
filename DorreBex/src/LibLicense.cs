/*
 * Declares two native license checks, both sending a file name and seed key as UTF-16 strings; the
 * second also takes a license string and an explicit int length.
 */
using System.Runtime.InteropServices;

namespace DorreBex
{
    public class LibLicense
    {
        private const string module_name = "LibLicense.dll";

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LIC_CheckMacAddress(string filename, string seedkey);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LIC_CheckValidation(string filename, string seedkey, string license, int length);
    }
}

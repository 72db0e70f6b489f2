/*
 * Binds a native video renderer driven through an instance pointer: VR_CreateInstance returns it,
 * every other call takes it first, and VR_DestroyInstance ends it. A caller attaches the instance
 * to a parent window at given dimensions through VR_Setup and VR_Create, or the combined
 * VR_CreateEx. It then draws image buffers into destination rectangles, commits stretched output,
 * draws text or borrows a device context. Strings travel as UTF-16 and bools as 4-byte BOOLs.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex
{
    public class LibVideoRender
    {
        private const string module_name = "VideoRenderer.dll";

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr VR_CreateInstance();

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VR_DestroyInstance(IntPtr pInstance);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_Setup(IntPtr pInstance, IntPtr hParent, uint dwWidth, uint dwHeight);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_Create(IntPtr pInstance, bool bIsCreate);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr VR_GetParent(IntPtr pInstance);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint VR_GetWidth(IntPtr pInstance);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint VR_GetHeight(IntPtr pInstance);

        /// <summary>
        /// When omitted, dwWidth and dwHeight default to 0 at the call site, so a short call passes
        /// only the parent.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_CreateEx(IntPtr pInstance, bool bIsCreate, IntPtr hParent, uint dwWidth = 0, uint dwHeight = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_IsCreated(IntPtr pInstance);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_CheckImageSize(IntPtr pInstance, uint dwWidth, uint dwHeight);

        /// <summary>
        /// Positions are signed and may be negative, but sizes are uint, so an unchecked cast of a
        /// negative width arrives as a huge value; for example -1 becomes 4294967295.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_CommitStretchImageEx(IntPtr pInstance, int nDestX, int nDestY, uint nDestWidth, uint nDestHeight);

        /// <summary>
        /// When omitted, the four source arguments are sent as 0, and the native side decides what
        /// zero means. pImage is a raw pointer that must stay valid for the call.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_DrawImageEx(IntPtr pInstance, IntPtr pImage, int nDestX, int nDestY, uint nDestWidth, uint nDestHeight, int nSourceX = 0, int nSourceY = 0, uint nSourceWidth = 0, uint nSourceHeight = 0);

        /// <summary>
        /// The DC returned here is the value VR_ReleaseDC takes back as its hDC argument.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr VR_GetDC(IntPtr pInstance);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_ReleaseDC(IntPtr pInstance, IntPtr hDC);

        /// <summary>
        /// CharSet.Unicode sends fontfamily and text as UTF-16; the colour is a single int whose
        /// channel layout the native side defines.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VR_DrawText(IntPtr pInstance, int fontsize, int fontcolor, string fontfamily, string text, int nDestX, int nDestY, uint nDestWidth, uint nDestHeight);

        /// <summary>
        /// pDest and pSrc are untyped pointers, so the caller must lay out and pin or allocate
        /// whatever they point to.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_DrawImage(IntPtr pInstance, IntPtr pImage, IntPtr pDest, IntPtr pSrc);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_CommitStretchImage(IntPtr pInstance, IntPtr pDest);

        /// <summary>
        /// Takes edges instead of position and size: a target at x 10 with width 100 becomes left
        /// 10 and right 110.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_DrawImageMag(IntPtr pInstance, IntPtr pImage, int nLeft, int nTop, int nRight, int nBottom);

        /// <summary>
        /// Takes the same parameters and defaults as VR_DrawImageEx but calls a separate native
        /// entry point.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_DrawImageExYVU(IntPtr pInstance, IntPtr pImage, int nDestX, int nDestY, uint nDestWidth, uint nDestHeight, int nSourceX = 0, int nSourceY = 0, uint nSourceWidth = 0, uint nSourceHeight = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool VR_DrawImageMagYVU(IntPtr pInstance, IntPtr pImage, int nLeft, int nTop, int nRight, int nBottom);
    }
}

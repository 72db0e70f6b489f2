using System;
using System.Runtime.InteropServices;
using DorreBex;
using Xunit;

namespace SuiteTests
{
    public class FrameStandInTests
    {
        [Fact]
        public void LiveFrameWrittenToSharedMemoryIsReadThroughAnotherHandle()
        {
            byte[] frame = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            IntPtr image = Marshal.AllocHGlobal(frame.Length);
            IntPtr data = Marshal.AllocHGlobal(frame.Length);
            Marshal.Copy(frame, 0, image, frame.Length);
            // the writer as JalveVanDeviceSDKManager.Open(writeinmemory) and LiveCallback use it
            IntPtr writer = LibShareMemory.SM_CreateShareMemoryHandle(9901, 2, 0);
            MAPFILEINFOEX mfi = new MAPFILEINFOEX() { nTickCount = Environment.TickCount, nWidth = 2, nHeight = 2, nSerialNo = 41, nDeviceID = 9901, nChannel = 2, nStreamType = 1, nFormat = 1, nLength = frame.Length, stTime = new SYSTEMTIME() { wYear = 2024, wMonth = 5, wDay = 6, wHour = 7 } };
            Assert.True(LibShareMemory.SM_WriteCurrentImageEx(writer, ref mfi, image, (uint)mfi.nLength, IntPtr.Zero, 0));

            // the reader as Viewer.DoStreamWork opens and reads it
            IntPtr reader = LibShareMemory.SM_CreateShareMemoryHandle(9901, 2, 0);
            Assert.Equal(9901, LibShareMemory.SM_GetDeviceID(reader));
            Assert.Equal(frame.Length, LibShareMemory.SM_PeekCurrentImageLength(reader));
            MAPFILEINFOEX sSN = new MAPFILEINFOEX();
            Assert.Equal(ENUM_READERROR.OK, (ENUM_READERROR)LibShareMemory.SM_ReadCurrentImageEx(reader, -1, ref sSN, data, (uint)frame.Length, IntPtr.Zero, 0, 5000));
            Assert.Equal(new[] { 12, 1, 41, 1, 2024, 7 }, new int[] { sSN.nLength, sSN.nFormat, sSN.nSerialNo, sSN.nStreamType, sSN.stTime.wYear, sSN.stTime.wHour });
            byte[] read = new byte[frame.Length];
            Marshal.Copy(data, read, 0, read.Length);
            Assert.Equal(frame, read);
            // the same frame is not read twice
            Assert.Equal(ENUM_READERROR.PAUSED, (ENUM_READERROR)LibShareMemory.SM_ReadCurrentImageEx(reader, sSN.nSerialNo, ref sSN, data, (uint)frame.Length, IntPtr.Zero, 0, 5000));

            LibShareMemory.SM_ReleaseShareMemoryHandle(reader);
            LibShareMemory.SM_ReleaseShareMemoryHandle(writer);
            Marshal.FreeHGlobal(image);
            Marshal.FreeHGlobal(data);
        }

        [Fact]
        public void Yuv420FrameConvertsToRgb24()
        {
            // 2x2 frame, Y row 0 = 81, row 1 = 16, U = 90, V = 240: BT.601 pure red, then dark red (B,G,R bytes)
            byte[] red = { 0, 0, 255, 0, 0, 255, 0, 0, 179, 0, 0, 179 };
            byte[] rgb = new byte[12];
            IntPtr yuv = Marshal.AllocHGlobal(6);
            IntPtr outimage;

            // a live frame on the display path (Viewer.CheckImageConvert): chroma planes in Y, V, U order
            Marshal.Copy(new byte[] { 81, 81, 16, 16, 240, 90 }, 0, yuv, 6);
            IntPtr converter = LibImageProcess.ISDK_IC_CreateImageConverter();
            Assert.True(LibImageProcess.ISDK_IC_ConvertYUV420ToRGB24(converter, 2, 2, 6, yuv, out outimage, true));
            Marshal.Copy(outimage, rgb, 0, 12);
            Assert.Equal(red, rgb);
            LibImageProcess.ISDK_IC_DeleteImageConverter(converter);

            // the snapshot path (Viewer.GetImage): Y, U, V order
            Marshal.Copy(new byte[] { 81, 81, 16, 16, 90, 240 }, 0, yuv, 6);
            Assert.True(LibImageProcess.ISDK_ConvertYUV420ToRGB24(2, 2, 6, yuv, out outimage, false));
            Marshal.Copy(outimage, rgb, 0, 12);
            Assert.Equal(red, rgb);
            LibImageProcess.ISDK_FreeOutBuffer(out outimage);
            Marshal.FreeHGlobal(yuv);
        }
    }
}

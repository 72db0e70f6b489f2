using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using DorreBex;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// The server stand-in (stubs/LibClientSDK) through DorreBex's LibClientSDK declarations. The
    /// library keeps one command callback per process, so tests that use it share one collection.
    /// </summary>
    [Collection("LibClientSDK")]
    public class ServerStandInTests : IDisposable
    {
        readonly BlockingCollection<Tuple<int, object>> m_replies = new BlockingCollection<Tuple<int, object>>();
        readonly fCommandCallbackEx m_cb;
        readonly fCommandCallback m_ecb;
        readonly string m_events = Path.GetTempFileName();
        readonly IntPtr m_handle;

        public ServerStandInTests()
        {
            Environment.SetEnvironmentVariable("VMS_STANDIN_EVENTS", m_events);
            m_cb = (ctx, h, command, response, code, data, length, sub, count, sub2, count2, sub3, count3) => Keep(command, data, length);
            m_ecb = (ctx, h, command, data, length, sub, count) => Keep(command, data, length);
            LibClientSDK.CSDK_InitializeEx(m_cb, IntPtr.Zero);
            m_handle = LibClientSDK.CSDK_CreateHandle(0, null, 6000, 6100, 6200);
            Assert.True(LibClientSDK.CSDK_ConnectCommandSocket(m_handle));
        }

        public void Dispose()
        {
            LibClientSDK.CSDK_DeleteHandle(m_handle);
            LibClientSDK.CSDK_Uninitialize();
            File.Delete(m_events);
        }

        void Keep(int command, IntPtr data, int length)
        {
            Type type = command == (int)ENUM_COMMAND.COMMAND_LOGIN ? typeof(ST_LOGIN_RESP)
                : command == (int)ENUM_COMMAND.COMMAND_GETDEVICELIST ? typeof(ST_DEVICEDETAIL)
                : command == (int)ENUM_COMMAND.COMMAND_NOTIFYEVENT ? typeof(ST_EVENTDATA) : null;
            m_replies.Add(Tuple.Create(command, length == 0 || type == null ? null : Marshal.PtrToStructure(data, type)));
        }

        /// <summary>The next reply with this command (null marks the end of a list).</summary>
        object Reply(ENUM_COMMAND command)
        {
            Tuple<int, object> reply;
            while (m_replies.TryTake(out reply, 5000))
            {
                if (reply.Item1 == (int)command)
                    return reply.Item2;
            }
            throw new TimeoutException(command.ToString());
        }

        ST_LOGIN_RESP Login(string password)
        {
            Assert.True(LibClientSDK.CSDK_CommandLoginW(m_handle, "admin", password));
            return (ST_LOGIN_RESP)Reply(ENUM_COMMAND.COMMAND_LOGIN);
        }

        [Fact]
        public void SampleUserLogsInAndGetsTheSampleDeviceList()
        {
            Assert.Equal(0, Login("admin").result);

            Assert.True(LibClientSDK.CSDK_CommandGetDeviceList(m_handle, 0));
            List<string> sites = new List<string>();
            for (object detail; (detail = Reply(ENUM_COMMAND.COMMAND_GETDEVICELIST)) != null; )
                sites.Add(string.Format("{0} {1} {2}", ((ST_DEVICEDETAIL)detail).id, ((ST_DEVICEDETAIL)detail).name, ((ST_DEVICEDETAIL)detail).channelcount));
            Assert.Equal(new[] { "1 Main Gate 4", "2 Office 2" }, sites);
        }

        [Fact]
        public void WrongPasswordGetsTheLoginError()
        {
            Assert.Equal((byte)ENUM_LOGINRESULT.LOGINRESULT_FAIL, Login("wrong").result);
        }

        [Fact]
        public void LineAppendedToTheEventsFileArrivesAsAnEvent()
        {
            Login("admin");
            Assert.True(LibClientSDK.CSDK_ConnectEventSocket(m_handle, m_ecb, IntPtr.Zero));
            File.AppendAllText(m_events, "2 1 0 2026-12-03T10:20:30 motion in the corridor\n");

            ST_EVENTDATA e = (ST_EVENTDATA)Reply(ENUM_COMMAND.COMMAND_NOTIFYEVENT);
            Assert.Equal(new[] { 2, 1, (int)ENUM_EVENTTYPE.EVENTTYPE_MOTION, 10, 20 }, new[] { e.deviceid, e.channel, e.eventtype, e.eventtime.wHour, e.eventtime.wMinute });
            Assert.Equal("motion in the corridor", e.description);
        }
    }
}

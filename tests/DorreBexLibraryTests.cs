/*
 * Drives DorreBex's library classes the way an outside caller would. It covers an LPR HTTP
 * listener, event dispatch and sound playback, map and setup file round trips, a notice sent to a
 * separate snapshot saver process, a host loader that starts programs, and the client and device
 * managers on local libraries. Handlers report asynchronous results into BlockingCollections, and
 * Expect drains such a collection until every wanted line has arrived in order. TempFolder gives
 * each test its own new directory, which the test deletes afterwards. xUnit creates a new instance
 * of Server for every test, so each test logs in afresh, and tests in the same named collection do
 * not run in parallel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DorreBex;
using DorreBex.Common;
using DorreBex.Configs;
using DorreBex.Data;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// DorreBex's public calls that no program of the suite makes, used as a caller would use them.
    /// </summary>
    public class DorreBexLibraryTests
    {
        /// <summary>Takes what the handlers reported until each expected line has come, in order.</summary>
        static void Expect(BlockingCollection<string> seen, params string[] expected)
        {
            // Lines that are not the expected one are discarded, so extra or repeated reports
            // never fail. Each expected line must come after the one before it, and waiting more
            // than 5000 ms for any single item fails with that line in the message.
            foreach (string line in expected)
            {
                string item;
                do Assert.True(seen.TryTake(out item, 5000), "waiting for " + line);
                while (item != line);
            }
        }

        static string TempFolder()
        {
            // The "N" format gives 32 hex digits with no dashes, so every call gets a folder name
            // of its own.
            string folder = Path.Combine(Path.GetTempPath(), "dorrebex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void LprServerTurnsAMultipartPostIntoAnEvent()
        {
            // Binding to port 0 lets the OS choose a free port. The number is read back and the
            // listener stopped so the server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            JalveVanLPRHTTPServerManager server = new JalveVanLPRHTTPServerManager();
            BlockingCollection<LPREventData> events = new BlockingCollection<LPREventData>();
            server.OnReceiveEvent += events.Add;
            Assert.True(server.Start("127.0.0.1", port));
            try
            {
                // The parts as an LPR camera posts them: the JSON and the plate image.
                string head = "--b\r\nContent-Disposition: form-data; name=\"meta\"\r\nContent-Type: application/json\r\n\r\n"
                    + "{\"plate\":{\"text\":\"AB123CD\",\"validity\":87},\"bestts\":1500000000123000,\"channel\":{\"id\":1}}\r\n"
                    + "--b\r\nContent-Disposition: form-data; name=\"plate\"; filename=\"plate.jpg\"\r\nContent-Type: image/jpeg\r\n\r\n";
                MemoryStream jpeg = new MemoryStream();
                using (Bitmap plate = new Bitmap(40, 20)) plate.Save(jpeg, ImageFormat.Jpeg);
                WebClient client = new WebClient();
                client.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=b";
                // The body is the two part headers, then the JPEG bytes, then the closing boundary
                // "--b--", which matches the boundary named in the Content-Type header.
                client.UploadData("http://127.0.0.1:" + port + "/", Encoding.ASCII.GetBytes(head).Concat(jpeg.ToArray()).Concat(Encoding.ASCII.GetBytes("\r\n--b--\r\n")).ToArray());

                LPREventData e;
                Assert.True(events.TryTake(out e, 5000));
                // The JSON fields plate.text, plate.validity and channel.id come back as
                // PlateNumber, Confidency and CameraNo, and SourceAddress is the client's address.
                Assert.Equal(new object[] { "AB123CD", 87, 1, "127.0.0.1" }, new object[] { e.PlateNumber, e.Confidency, e.CameraNo, e.SourceAddress });
                // The expected instant is 1500000000 seconds after the Unix epoch plus 123 ms, so
                // bestts 1500000000123000 is read as microseconds.
                Assert.Equal(new DateTime(2017, 7, 14, 2, 40, 0, 123, DateTimeKind.Utc), e.EventTime.ToUniversalTime());
                // The plate image is decoded from the JPEG part with the 40x20 size it was saved
                // at.
                Assert.Equal(new Size(40, 20), e.PlateImage.Size);
            }
            finally
            {
                // Stop sits in finally, so the port is released even when an assertion fails.
                server.Stop();
            }
        }

        [Fact]
        public void EventActionHandsEventsToTheirHandlersAndPresetSoundsPlay()
        {
            BlockingCollection<string> handled = new BlockingCollection<string>();
            // Events go to the first delegate or the second depending on iscritical, as the
            // prefixes in the expected results show.
            EventAction action = new EventAction(e => handled.Add("normal " + e.Description), e => handled.Add("critical " + e.Description));
            action.StartEventAction();
            ST_EVENTDATAEX data = new ST_EVENTDATAEX();
            data.eventdata.description = "hall";
            action.AddEventQueue(data);
            // The expected results show that the first queued event keeps "hall" even though data
            // is changed after it was queued.
            data.eventdata.description = "door";
            data.eventdata.iscritical = 1;
            action.AddEventQueue(data);
            string[] calls = new string[2];
            Assert.True(handled.TryTake(out calls[0], 5000) && handled.TryTake(out calls[1], 5000));
            action.StopEventAction();
            // Sorting makes the check independent of which handler ran first, and "critical door"
            // sorts before "normal hall".
            Assert.Equal(new[] { "critical door", "normal hall" }, calls.OrderBy(s => s));

            // Preset n plays pre<n>.wav of the sound folder; a missing one gives false.
            string folder = TempFolder();
            // A minimal PCM WAVE file. The RIFF size of 36 + 1600 counts the "WAVE" tag, the
            // 24-byte fmt chunk and the 8-byte data header, plus the data itself.
            using (BinaryWriter wav = new BinaryWriter(File.Create(Path.Combine(folder, "pre1.wav"))))
            {
                wav.Write(Encoding.ASCII.GetBytes("RIFF"));
                wav.Write(36 + 1600);
                wav.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // BinaryWriter writes each int little-endian, so each packed value holds two
                // 16-bit fields. The fmt body is 16 bytes: format 1 (PCM) with 1 channel, 8000
                // samples per second, 16000 bytes per second (8000 x 2), then block align 2 with
                // 16 bits per sample.
                foreach (int value in new[] { 16, 1 | 1 << 16, 8000, 16000, 2 | 16 << 16 }) wav.Write(value);
                wav.Write(Encoding.ASCII.GetBytes("data"));
                wav.Write(1600);
                // 1600 zero bytes of data make 800 silent samples, which is 0.1 s.
                wav.Write(new byte[1600]);
            }
            Assert.True(EventSound.Play(ENUM_EVENTSOUND.PREDEFINED_1, folder));
            Assert.False(EventSound.Play(ENUM_EVENTSOUND.PREDEFINED_2, folder));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void EMapAndSetupFilesAreWrittenAndReadBack()
        {
            string folder = TempFolder();
            try
            {
                // A map written to its file comes back through the buffers that an e-map reply carries.
                EMapData map = new EMapData(5, "Ground floor");
                // One item for device 7, Gate cam, whose location's first coordinate is 0.25. The
                // name and that X value are what the reload must return.
                map.AddEmapItem(new EMapItemData(new MasterDeviceData(7, "Gate cam", 1, 1, 1, "", 0), new LocationData(0.25, 0.5, 0.1, 0.1), new FieldOfViewData(), new IconLibraryData()));
                Assert.True(EMapManager.WirteEMap(Path.Combine(folder, "map.xml"), map));
                byte[] file = File.ReadAllBytes(Path.Combine(folder, "map.xml")), image = { 1, 2, 3 };
                // The header gives the lengths of the two unmanaged buffers, and parentid 2 comes
                // back as the loaded map's ParentUID.
                ST_EMAPDATAEX header = new ST_EMAPDATAEX { id = 5, name = "Ground floor", parentid = 2, datafilelength = file.Length, imagefilelength = image.Length };
                // The file bytes and a three-byte image are copied into unmanaged memory, the form
                // in which LoadEMap takes them; both are freed after the call.
                IntPtr filedata = Marshal.AllocHGlobal(file.Length), imagedata = Marshal.AllocHGlobal(image.Length);
                Marshal.Copy(file, 0, filedata, file.Length);
                Marshal.Copy(image, 0, imagedata, image.Length);
                EMapData loaded;
                Assert.True(EMapManager.LoadEMap(Path.Combine(folder, "temp"), header, filedata, imagedata, null, null, out loaded));
                Marshal.FreeHGlobal(filedata);
                Marshal.FreeHGlobal(imagedata);
                Assert.Equal(new object[] { 5, 2, "Gate cam", 0.25 }, new object[] { loaded.UID, loaded.ParentUID, loaded.EMapItems.Single().Name, loaded.EMapItems[0].LocationObject.X });
                // LoadEMap writes the image bytes out to a file named by BackgroundImage, and that
                // file must hold the same three bytes.
                Assert.Equal(image, File.ReadAllBytes(loaded.BackgroundImage));

                string setting = Path.Combine(folder, "emap.cfg"), temp, snapshot, cache;
                int events;
                Assert.True(new ConfEMapSetup().Write(setting, "/tmp/emap", "/tmp/snap", "/tmp/cache", 50));
                Assert.True(new ConfEMapSetup().Read(setting, out temp, out snapshot, out cache, out events));
                // A new ConfEMapSetup reads the settings back, so the values come only from the
                // file.
                Assert.Equal(new object[] { "/tmp/emap", "/tmp/snap", "/tmp/cache", 50 }, new object[] { temp, snapshot, cache, events });

                ConfFRServerSetup fr = new ConfFRServerSetup();
                fr.UpdateDatabaseValue("faces", "dbhost", "sa", "secret");
                fr.UpdateNetworkValue("127.0.0.1", 6401);
                Assert.True(fr.WriteToEncFileEx(folder + "/"));
                // A fresh instance is used for reading, so the database and network values checked
                // below come from the encrypted file alone.
                fr = new ConfFRServerSetup();
                Assert.True(fr.ReadFromEncFileEx(folder + "/") && fr.IsValidDatabseValue());
                Assert.Equal(new object[] { "dbhost", "127.0.0.1", 6401 }, new object[] { fr.DatabaseValue.server, fr.NetworkValue.frnetwork, fr.NetworkValue.frport });

                // The acknowledge texts that ship in out/configs/acknowlage/preacknowlage.xml.
                List<string> texts = new List<string>();
                // The list starts empty, so the equality shows that Load added exactly these three
                // entries in this order.
                ConfAcknowlage.Load(ref texts);
                Assert.Equal(new[] { "Checked on site, no action needed", "False alarm", "Security called" }, texts);

                BlockingCollection<string> work = new BlockingCollection<string>();
                int caller = Thread.CurrentThread.ManagedThreadId;
                // RunOnce hands the three arguments to the delegate. The final field prints True
                // only when the delegate runs on a thread other than the caller's.
                new AsynchWorkManager().RunOnce((p1, p2, p3) => work.Add(string.Join(" ", p1, p2, p3, Thread.CurrentThread.ManagedThreadId != caller)), 1, "two", 3.5);
                Expect(work, "1 two 3.5 True");
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SnapshotNoticeReachesSnapshotSaverThroughCommunicate()
        {
            // The saver executable sits in bin under the base directory. Its output is redirected
            // so that its printed notice can be read.
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Utils.BaseDirectory, "bin", Communicate.constSnapshotSaverExe));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            Process saver = Process.Start(start);
            try
            {
                bool sent = false;
                // The saver needs time to create its window. Up to 50 tries 200 ms apart, about 10
                // s in all, wait for the window to exist and the send to succeed.
                for (int i = 0; i < 50 && !sent; i++)
                {
                    Thread.Sleep(200);
                    sent = Utils.FindWindowHandle(Communicate.constSnapshotSaver, "", "") != IntPtr.Zero
                        && Communicate.SendCommandToSnapshotSaver(ENUM_SHARECOMMAND.SHARECOMMAND_SNAPSHOTREADY, 2, 1, "Lobby", "/tmp/P-2-1.jpg");
                }
                Assert.True(sent);
                string line;
                // If no deviceid line has come within 20 s, the timer kills the saver. ReadLine
                // then returns null, the loop ends and the assertion fails. Lines before the
                // notice are skipped.
                using (new Timer(delegate { saver.Kill(); }, null, 20000, Timeout.Infinite))
                    while ((line = saver.StandardOutput.ReadLine()) != null && !line.StartsWith("deviceid")) ;
                // The printed line repeats the device id 2, channel 1 and file name that were
                // sent. The name "Lobby" is not part of it.
                Assert.Equal("deviceid = 2, channel = 1, filename = /tmp/P-2-1.jpg", line);
            }
            finally
            {
                // Runs in finally, so the saver is ended and reaped whether the test passed or
                // failed.
                saver.Kill();
                saver.WaitForExit();
            }
        }

        [Fact]
        public void HostApplicationGivesUpOnAProgramWithoutAWindowAndEndsIt()
        {
            // A program that ends before it shows a window fails the load at once.
            using (HostApplication quick = new HostApplication())
                Assert.False(quick.Load("/bin/true"));
            // One that runs on without a window fails it too, and ends with its host.
            HostApplication host = new HostApplication();
            // /bin/true exits at once without a window. sleep 60 keeps running without one, so
            // Load fails for it too, yet its process stays until the host is disposed, as the two
            // Child checks around Dispose show.
            Assert.False(host.Load("/bin/sleep", "60"));
            Assert.NotNull(SuiteTests.PriviNorApp.Child("sleep"));
            host.Dispose();
            Assert.Null(SuiteTests.PriviNorApp.Child("sleep"));
        }

        /// <summary>
        /// JalveVanClientManager on the server stand-in (stubs/LibClientSDK); events come from lines
        /// appended to the events file.
        /// </summary>
        [Collection("LibClientSDK")]
        public class Server : IDisposable
        {
            /// <summary>
            /// A new temporary file for each test instance. Its path reaches the library through
            /// VMS_STANDIN_EVENTS, and Dispose deletes it.
            /// </summary>
            readonly string m_events = Path.GetTempFileName();
            readonly JalveVanClientManager m_Manager = new JalveVanClientManager();
            readonly BlockingCollection<string> m_seen = new BlockingCollection<string>();

            public Server()
            {
                // Set first, before the manager is initialized and logs in.
                Environment.SetEnvironmentVariable("VMS_STANDIN_EVENTS", m_events);
                m_Manager.InitializeEx("1.0.0.0");
                JalveVanClientManager.ENUM_LOGINERROR error;
                Assert.True(m_Manager.LoginServer("127.0.0.1", 6000, 6100, 6200, "admin", "admin", ENUM_APPTYPE.APPTYPE_CLIENT, out error));
                // Each event is formatted as "event id site/item description", the form the tests
                // pass to Expect.
                Assert.True(m_Manager.StartEventListener(e => m_seen.Add("event " + e.EventID + " " + e.SiteName + "/" + e.ItemName + " " + e.Description), null));
            }

            public void Dispose()
            {
                // Uninitialize ends this instance's session, so the next test's new instance
                // starts clean.
                m_Manager.Uninitialize();
                File.Delete(m_events);
            }

            [Fact]
            public void ManagerLoadsDevicesListensAndAnswersRequests()
            {
                m_Manager.ServerReadyToReadDeviceList += (s, e) => m_seen.Add("devices");
                m_Manager.ReceiveDeviceGroupDataEvent += (s, g) => m_seen.Add("group " + g.Name + " " + g.Items.Count);
                m_Manager.ReceiveEventHistoryData += e => m_seen.Add("history " + e.Description);
                m_Manager.EndOfEventHistory += (s, e) => m_seen.Add("end of history");
                m_Manager.ReceiveDeviceTimeResponse += (s, command, code, id, time) => m_seen.Add(command + " " + id + " " + time.Year);
                m_Manager.ReceiveGeneralResponse += (s, command, code, id, value) => m_seen.Add(command + " " + id);
                m_Manager.ReceiveCameraStatusResponse += (s, command, code, id, status) => m_seen.Add("cameras " + string.Join(",", status));
                m_Manager.ReceiveSensorStatusResponse += (s, command, code, id, status) => m_seen.Add("sensors " + status.Length);
                m_Manager.ReceiveSystemInfoResponse += (s, command, code, info) => m_seen.Add("version " + info.version);

                // The device-list signal comes first and then the All Sites group with its 2
                // items, in that order.
                Assert.True(m_Manager.RequestInitialInformation());
                Expect(m_seen, "devices", "group All Sites 2");
                // The list is read after both reports have arrived, so it already holds both sites
                // in order.
                Assert.Equal(new[] { "Main Gate", "Office" }, m_Manager.GetDeviceList().Select(d => d.ValueString));

                // Appending a line to the events file raises an event, which the listener reports
                // as shown next.
                File.AppendAllText(m_events, "1 1 0 car at the gate\n");
                Expect(m_seen, "event 1 Main Gate/Gate Exit car at the gate");
                // The window of one hour either side of now includes the event just raised. The
                // history reply ends with a separate end-of-history report.
                Assert.True(m_Manager.GetEventHistory(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), new List<int> { 1 }, null));
                Expect(m_seen, "history car at the gate", "end of history");

                // The time set for device 2 comes back in both the set response and the get
                // response, so both report the year that was set.
                Assert.True(m_Manager.RequestSetDeviceTime(2, new DateTime(2030, 1, 2, 3, 4, 5)) && m_Manager.RequestGetDeviceTime(2));
                Assert.True(m_Manager.RequestRebootDevice(1) && m_Manager.RequestCurrentCameraStatus(1) && m_Manager.RequestCurrentSensorStatus(1) && m_Manager.RequestSystemInfo(1));
                // Responses arrive in the order the requests were sent. The camera status carries
                // four values and the sensor status two entries.
                Expect(m_seen, "COMMAND_SETDEVICETIME 2 2030", "COMMAND_GETDEVICETIME 2 2030", "COMMAND_REBOOTDEVICE 1", "cameras 128,128,128,0", "sensors 2", "version 1.0.0.0");
            }

            [Fact]
            public void MemosSnapshotsAndEMapsGoThroughTheServer()
            {
                m_Manager.ReceiveEventMemoHistoryEvent += (s, memo) => m_seen.Add("memo " + memo.LoginName + " " + memo.Memo);
                m_Manager.ReceiveSnapshotEvent += (s, id, image) => { using (Bitmap b = new Bitmap(new MemoryStream(image))) m_seen.Add("snapshot " + id + " " + b.Width); };
                m_Manager.ReceiveSetEmapDataExEvent += (s, code, response, map, file, image) => m_seen.Add("saved " + map.id + " " + map.name + " " + map.flag);
                // The end of the map list is told apart by the ENDOFDATA code. Other replies read
                // the map file's text from the unmanaged buffer using datafilelength, plus the
                // third byte of the image.
                m_Manager.ReceiveGetEmapDataExEvent += (s, code, response, map, file, image) => m_seen.Add(code == JalveVanClientManager.ENUM_EVENTHANDLER.ENDOFDATA ? "end of maps"
                    : "map " + map.id + " " + Marshal.PtrToStringAnsi(file, map.datafilelength) + " " + Marshal.ReadByte(image, 2));

                m_Manager.ServerReadyToReadDeviceList += (s, e) => m_seen.Add("devices");
                Assert.True(m_Manager.RequestInitialInformation());
                Expect(m_seen, "devices");
                File.AppendAllText(m_events, "2 0 0 person in the lobby\n");
                Expect(m_seen, "event 1 Office/Lobby person in the lobby");
                // Event 1 exists, so its memo is saved. No event 99 exists, so that save returns
                // false.
                Assert.True(m_Manager.SaveEventMemo(1, "checked by the guard"));
                Assert.False(m_Manager.SaveEventMemo(99, "no such event"));
                Assert.True(m_Manager.GetEventMemoHistory(1) && m_Manager.GetEventSnapshot(1));
                // The memo is reported under the logged-in user, admin, and the snapshot decodes
                // to an image 64 pixels wide.
                Expect(m_seen, "memo admin checked by the guard", "snapshot 1 64");

                string folder = TempFolder();
                File.WriteAllText(Path.Combine(folder, "map.xml"), "<emap/>");
                File.WriteAllBytes(Path.Combine(folder, "map.jpg"), new byte[] { 1, 2, 3 });
                EMapData map = new EMapData(0, "Ground floor");
                Assert.True(m_Manager.SaveEmap(map, new int[0], Path.Combine(folder, "map.xml"), Path.Combine(folder, "map.jpg")));
                // The later reply still carries the file text and image after this folder is
                // deleted, so SaveEmap has already taken their contents.
                Directory.Delete(folder, true);
                Assert.True(m_Manager.RequestEMap());
                // The saved map is given id 1 and flag 1. The next request returns it with its
                // file text and the image's third byte, 3, then the end marker.
                Expect(m_seen, "saved 1 Ground floor 1", "map 1 <emap/> 3", "end of maps");
                // The delete must name the id the server assigned. Its reply carries flag 2, and
                // the following list has no maps left.
                map.UID = 1;
                Assert.True(m_Manager.DeleteEmap(map) && m_Manager.RequestEMap());
                Expect(m_seen, "saved 1 Ground floor 2", "end of maps");
            }
        }

        /// <summary>JalveVanDeviceSDKManager on the device stand-in (stubs/LibDeviceSDK) and the sample data file.</summary>
        [Collection("LibDeviceSDK")]
        public class Devices
        {
            [Fact]
            public void ManagerStreamsPlaysBackDownloadsAndTakesSnapshots()
            {
                JalveVanDeviceSDKManager devices = new JalveVanDeviceSDKManager();
                BlockingCollection<string> seen = new BlockingCollection<string>();
                // Each handler reports only the first frame of its stream, so continuous frames do
                // not flood seen.
                devices.LivStreamDataEventHandlerEx += (id, e) => { if (e.IsFirstFrame) seen.Add("live " + id + " " + e.Width); };
                devices.PlaybackStreamDataEventHandlerEx += (id, e) => { if (e.IsFirstFrame) seen.Add("playback " + id + " " + e.Time.ToString("HH:mm")); };
                devices.DownloadStreamDataEventHandler += (id, e) => { if (e.IsDone) seen.Add("downloaded " + id + " " + e.Filename); };
                string folder = TempFolder();
                Assert.True(devices.Initialize());
                try
                {
                    // Live from site 2 (Office), camera 2, low stream in BGR, written to shared memory for the viewers.
                    JalveVanDeviceSDKManager.ENUM_ERRORDEFINE error;
                    // The first argument, 1, is the stream id. The handlers report it and the
                    // later calls on this stream pass it.
                    Assert.True(devices.Open(1, 0, 0, "127.0.0.1", 9010, 9011, "admin", "admin", 1, 1, out error, 1, 0, true));
                    Expect(seen, "live 1 320");
                    IntPtr reader = LibShareMemory.SM_CreateShareMemoryHandle(1, 1, 0);
                    // A shared-memory reader sees a current image of 320 x 240 x 3 = 230400 bytes,
                    // one three-byte-per-pixel frame at the width the live handler reported.
                    Assert.Equal(320 * 240 * 3, LibShareMemory.SM_PeekCurrentImageLength(reader));
                    LibShareMemory.SM_ReleaseShareMemoryHandle(reader);
                    Assert.True(devices.RequestPtzControl(1, 1, true));
                    Assert.True(devices.CatureSnapshot(1, Path.Combine(folder, "live.jpg")));

                    // The last 30 seconds of the same camera, stepped back a frame and snapshotted.
                    DateTime start, end;
                    // Instant playback reuses stream 1 and returns the start and end of the span
                    // it opened. The first playback frame carries the start time to the minute.
                    Assert.True(devices.OpenInstantPlayback(1, 1, out start, out end, out error));
                    Expect(seen, "playback 1 " + start.ToString("HH:mm"));
                    Assert.True(devices.Play(1, false, out error) && devices.OneFrame(1, out error, -1));
                    Assert.True(devices.CaturePlaybackSnapshot(1, Path.Combine(folder, "playback.jpg"), out error));
                    devices.Close(1);
                    // Both snapshots keep the 320 x 240 stream size.
                    using (Image live = Image.FromFile(Path.Combine(folder, "live.jpg")), played = Image.FromFile(Path.Combine(folder, "playback.jpg")))
                        Assert.Equal(new[] { new Size(320, 240), new Size(320, 240) }, new[] { live.Size, played.Size });

                    // A recording of site 1 (Main Gate), played from its start, then moved to 09:00.
                    Assert.True(devices.OpenPlayback(2, 0, 0, "127.0.0.1", 9000, 9001, "admin", "admin", 0, 1, 0, new DateTime(2026, 12, 1, 7, 0, 0), new DateTime(2026, 12, 1, 10, 0, 0), out start, out end, out error));
                    // The requested range starts at 07:00, yet the first frame reports 08:00.
                    Expect(seen, "playback 2 08:00");
                    Assert.True(devices.Seek(2, new TimeSpan(9, 0, 0), out error));
                    devices.ClosePlayback(2);

                    Assert.True(devices.OpenDownload(3, 0, 0, "127.0.0.1", 9000, 9001, "admin", "admin", 0, 1, new DateTime(2026, 12, 1, 8, 0, 0), new DateTime(2026, 12, 1, 8, 1, 0), folder, ENUM_DOWNLOADFORMAT.ORIGINAL, out error));
                    // The done report carries the file's name, and a file of that name must then
                    // exist in folder.
                    Expect(seen, "downloaded 3 D1_CH1_20261201_080000-080100.dav");
                    Assert.True(File.Exists(Path.Combine(folder, "D1_CH1_20261201_080000-080100.dav")));
                }
                finally
                {
                    // Uninitialize comes before the folder is deleted, and both run in finally
                    // even when a step fails.
                    devices.Uninitialize();
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}

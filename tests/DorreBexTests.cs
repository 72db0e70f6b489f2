/*
 * Round trips through the DorreBex settings, profile, download-index and licence classes. Each
 * test writes a value with one object and then reads it through a fresh object or a static reader,
 * so only what reached the file can pass. The settings test puts back the settings that were there
 * before. The profile and download tests delete the folder or file they made, except that a
 * failing download test can leave its file behind.
 */
using System;
using System.IO;
using DorreBex;
using DorreBex.Configs;
using Xunit;

namespace SuiteTests
{
    public class DorreBexTests
    {
        [Fact]
        public void SettingsWrittenAreReadBack()
        {
            // The base directories must exist before ConfSetting reads or writes its file.
            Utils.CraeteBasicDirectories();
            ConfSetting setting = new ConfSetting();
            // The settings found at the start are kept so that finally can put them back.
            ST_CONFIGSETTING saved = setting.ConfigSettingValue;
            ST_CONFIGSETTING value = saved;
            value.autologin = true;
            value.user = "tester";
            value.password = "secret";
            value.switchinterval = 7;
            try
            {
                Assert.True(setting.Write(value));
                // A new ConfSetting rereads the file, which proves the values were written.
                ST_CONFIGSETTING read = new ConfSetting().ConfigSettingValue;
                Assert.True(read.autologin);
                Assert.Equal("tester", read.user);
                Assert.Equal(7, read.switchinterval);
            }
            finally
            {
                // Restores the starting settings even if an assertion failed.
                setting.Write(saved);
            }
        }

        [Fact]
        public void ProfileSavedIsLoadedAndItsFileTravels()
        {
            // A unique server name gives this test its own profile folder, apart from real
            // profiles.
            string server = "test" + Guid.NewGuid().ToString("N");
            ProfileManager manager = new ProfileManager();
            manager.Initialize(server, "tester", new ConfUserViewTemplate());
            // The current profiles are loaded before writing, as a caller would do.
            manager.LoadProfiles();
            UserViewObject view = new UserViewObject { name = "Lobby", type = ENUM_VIEWTYPE.SWITCH, terminalid = "0" };
            view.items = new UserViewObject.ST_VIEWDETAIL[] { new UserViewObject.ST_VIEWDETAIL { deviceid = 3, channel = 2 } };
            try
            {
                // The test expects "day" to become the current profile after this write.
                Assert.True(manager.Write("day", true, "", new UserViewObjectList { view }));

                // A second manager loading the same server and user sees only what was written to
                // disk.
                ProfileManager loaded = new ProfileManager();
                loaded.Initialize(server, "tester", new ConfUserViewTemplate());
                loaded.LoadProfiles();
                Assert.Equal("day", loaded.GetCurrentProfileName());
                UserViewObject read = loaded.GetCurrentUserViewByIndex(0);
                Assert.Equal("Lobby", read.name);
                Assert.Equal(ENUM_VIEWTYPE.SWITCH, read.type);
                Assert.Equal(3, read.items[0].deviceid);

                // The profile file as sent to the server, and written back under another name.
                ProfileManager.ST_FILEINFO info, file;
                // Gives the stored profile's information and its raw file contents, as they would
                // be sent to a server.
                Assert.True(ProfileManager.ReadProfileFileEx(server, "tester", "day", out info, out file));
                // The same bytes are written under a new file name.
                Assert.True(ProfileManager.WriteProfileFile("night.xml", server, "tester", file.filedata, file.length));
                ProfileInfoObject night = new ProfileInfoObject();
                // The profile is asked for by its name without the extension. Its views match the
                // original's.
                Assert.True(ProfileManager.ReadProfile(server, "tester", "night", new ConfUserViewTemplate(), ref night));
                Assert.Equal("Lobby", night.GetUserViewList()[0].name);
            }
            finally
            {
                // Removes the whole per-server folder under the configs directory.
                Directory.Delete(Utils.ProgramDataDirectory() + "/configs/" + server, true);
            }
        }

        [Fact]
        public void DownloadIndexIsWrittenAndRead()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            DownloadInfo info = new DownloadInfo { Title = "backup_1", FolderName = "backup_1", PlayerPath = "" };
            // The times are digit strings for year, month, day, hour, minute and second, which the
            // reader turns back into a DateTime.
            info.StartTimeString = "20240105083000";
            info.EndTimeString = "20240105090000";
            DownloadChannelList channels = new DownloadChannelList { new DownloadChannel { DeviceID = 4, DeviceName = "Gate", Channel = 2 } };
            DownloadFileList files = new DownloadFileList { new DownloadFile { filename = "gate_2.dav" } };

            // WriteToFile is static and the reader is a separate instance, so the checks see only
            // the file's contents.
            Assert.True(DownloadIndexFileUtil.WriteToFile(info, channels, files, file));
            DownloadIndexFileUtil index = new DownloadIndexFileUtil();
            Assert.True(index.ReadFromFile(file));
            Assert.Equal(new DateTime(2024, 1, 5, 8, 30, 0), index.DownloadInfo.StartTime);
            Assert.Equal("Gate", index.DownloadChannelList[0].DeviceName);
            Assert.Equal(2, index.DownloadChannelList[0].Channel);
            Assert.Equal("gate_2.dav", index.DownloadFileList[0].filename);
            File.Delete(file);

            // With an empty channel list WriteToFile returns false. This check runs after the file
            // was deleted.
            Assert.False(DownloadIndexFileUtil.WriteToFile(info, new DownloadChannelList(), files, file));
        }

        [Fact]
        public void LicenceTrialExpiryAndVersion()
        {
            LicenseChecker checker = new LicenseChecker();
            // A fresh checker with no licence set reports IsNone.
            Assert.True(checker.IsNone);

            // Trial licence with 30 trial days and none remaining.
            checker.SetLicenseInformation(new ST_LICENSEINFORMATION { version = new byte[] { 5, 2, 0, 0 }, licensetype = (byte)ENUM_LICENSETYPE.LICENSETYPE_TRIAL, trialdays = 30, remaingingdays = 0 });
            Assert.True(checker.IsTrial);
            Assert.Equal(0, checker.RemainingDays);
            // The version bytes 5, 2, 0, 0 show as "5.2". In the case below, 5, 2, 1, 7 shows in
            // full.
            Assert.Equal("5.2", checker.ServerVersion);

            checker.SetLicenseInformation(new ST_LICENSEINFORMATION { version = new byte[] { 5, 2, 1, 7 }, licensetype = (byte)ENUM_LICENSETYPE.LICENSETYPE_DONGLE });
            Assert.False(checker.IsTrial);
            Assert.Equal("5.2.1.7", checker.ServerVersion);
            // ShortServerVersion keeps only the first two parts.
            Assert.Equal("5.2", checker.ShortServerVersion);
        }
    }
}

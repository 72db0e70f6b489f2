/*
 * Tests the server setup program by saving records through its setup classes and panels, then
 * reading them back with fresh objects, so each check goes through the files on disk. The
 * constructor moves any existing setup files in the configs folder aside, and Dispose deletes
 * whatever the tests wrote before moving those files back. Every test therefore starts with no
 * user, device, trigger or setup file. The UI tests host panels in shown forms. A Windows Forms
 * timer answers the modal dialogs that a button click opens, because PerformClick does not return
 * until that dialog closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DorreBex.Resources;
using IxdeDex;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// IxdeDex, the server setup: login, rights, devices, alarm-in links, event triggers, network ports.
    /// The setup files it writes are put aside first and back afterwards. MainForm starts and ends the
    /// device library, so these run apart from the device stand-in's tests.
    /// </summary>
    [Collection("LibDeviceSDK")]
    public class IxdeDexTests : IDisposable
    {
        /// <summary>
        /// The path ends in a backslash, so file names are joined to it by plain concatenation with
        /// ".cfg" or ".keep".
        /// </summary>
        static readonly string Configs = DorreBex.Utils.ProgramDataDirectory() + "\\configs\\";
        /// <summary>
        /// Each base name here is both put aside and deleted, so a setup file missing from this
        /// list would carry over from one test to the next.
        /// </summary>
        static readonly string[] Files = { "userinfo", "userinfoindex", "group", "groupindex", "authority", "authorityindex",
            "deviceinfo", "deviceinfoindex", "cameranames", "alarminlink", "eventtrigger", "setup" };

        /// <summary>
        /// Creating the folder first lets the moves and later writes work on a machine where it
        /// does not exist yet. A name with no .cfg file is skipped.
        /// </summary>
        public IxdeDexTests()
        {
            Directory.CreateDirectory(Configs);
            foreach (string name in Files)
                if (File.Exists(Configs + name + ".cfg")) File.Move(Configs + name + ".cfg", Configs + name + ".keep");
        }

        /// <summary>
        /// Each name's .cfg is deleted before its .keep is moved back, so the move never finds its
        /// destination taken. File.Delete does nothing when the file is missing.
        /// </summary>
        public void Dispose()
        {
            foreach (string name in Files)
            {
                File.Delete(Configs + name + ".cfg");
                if (File.Exists(Configs + name + ".keep")) File.Move(Configs + name + ".keep", Configs + name + ".cfg");
            }
        }

        // Clicks the button and answers the message box it shows with OK; gives the box's title.
        static string Click(Control parent, string button)
        {
            // The title stays null if no modal form appears before the click returns.
            string title = null;
            // A Forms timer ticks on the UI thread, and it keeps ticking inside the message box's
            // modal loop. That is how it can close a box opened by the click below, which blocks
            // until the box is gone.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms)
                {
                    // Setting DialogResult on a modal form closes it and ends the modal loop.
                    // Stopping the timer first keeps it from answering a later box.
                    if (box.Modal) { title = box.Text; timer.Stop(); box.DialogResult = DialogResult.OK; break; }
                }
            };
            timer.Start();
            ((Button)parent.Controls.Find(button, true)[0]).PerformClick();
            // This runs only after PerformClick has returned, so the box has already been answered
            // or never appeared.
            timer.Dispose();
            return title;
        }

        [Fact]
        public void DefaultAccountLogsInBeforeAnyUserIsSaved()
        {
            bool userauth = false, eventauth = false;
            // No user file exists yet, so this built-in account and password are accepted, and
            // both rights are granted.
            Assert.True(new ConfUserSetup().CheckUserLogin("admin", "1234", ref userauth, ref eventauth));
            Assert.True(userauth && eventauth);
            // Both flags are already true from the first call, so only the return value is checked
            // here.
            Assert.False(new ConfUserSetup().CheckUserLogin("admin", "4321", ref userauth, ref eventauth));
        }

        [Fact]
        public void GroupRightsGateItsUsers()
        {
            AuthorityPanel rights = new AuthorityPanel();
            rights.ReadXmlDatabase();
            // The controls are loaded and then only the user-account box is cleared. The rights
            // record inserted below therefore lacks that right but keeps the event right the check
            // below expects.
            rights.SetControlsByID(0, 0);
            ((CheckBox)rights.Controls["ckUseraccount"]).Checked = false;
            ConfUserSetup setup = new ConfUserSetup();
            // The group's authorityid is the id that InsertXmlDatabase returns, which links group
            // 1 to the new rights record. User "op" points at group 1 through groupid.
            setup.SaveGroupToEncryptFileWithRecordList(new ConfGroupDataList { new ConfGroupData { id = 1, name = "Operators", authorityid = rights.InsertXmlDatabase() } });
            setup.SaveUserinfoToEncryptFileWithRecordList(new ConfUserInfoDataList { new ConfUserInfoData { id = 1, name = "op", password = "op", groupid = 1 } });

            // The flags start opposite to the expected result, so each assertion proves that the
            // call changed that flag.
            bool userauth = true, eventauth = false;
            Assert.True(new ConfUserSetup().CheckUserLogin("op", "op", ref userauth, ref eventauth));
            Assert.False(userauth);
            Assert.True(eventauth);
            // Once a user file exists, the built-in account is refused.
            Assert.False(new ConfUserSetup().CheckUserLogin("admin", "1234", ref userauth, ref eventauth));
        }

        [Fact]
        public void RegisteredDeviceIsSavedWithItsCameraNamesAndTravels()
        {
            DevicePanel page = new DevicePanel();
            page.ReadDatabase();
            ConfDeviceInfoData registered = new ConfDeviceInfoData { name = "Main Gate", address = "127.0.0.1", port = 9000, channels = 4, enabled = 1, enabledchannels = "*" };
            registered.cameranameslist = new ConfCameraNamesDataList { new ConfCameraNamesData { channel = 1, name = "Gate Exit" } };
            // With DialogResult OK, the panel takes the dialog's device as closing the register
            // dialog would. SaveDatabase then writes the device files.
            page.OnClosingRegisterForm(new RegisterForm { SelectedDeviceItem = registered, DialogResult = DialogResult.OK });
            Assert.True(page.SaveDatabase());

            ConfDeviceSetup setup = new ConfDeviceSetup();
            Assert.True(setup.ReadDeviceInfoFromEncFile());
            // The list is filtered on the field "enabled" having the value "1", and exactly one
            // device must match.
            ConfDeviceInfoData device = Assert.Single(setup.GetDeviceInfoList("enabled", "1"));
            Assert.Equal("Main Gate", device.name);
            Assert.Equal(1, Assert.Single(device.cameranameslist).channel);

            string export = Path.GetTempFileName();
            Assert.True(setup.SaveDeviceInfoToEncryptExportFile(export));
            ConfDeviceSetup imported = new ConfDeviceSetup();
            // This object has read only the export file, so the camera name it yields shows that
            // the names travel with an export.
            Assert.True(imported.ReadDeviceInfoFromEncryptImportFile(export));
            File.Delete(export);
            Assert.Equal("Gate Exit", Assert.Single(Assert.Single(imported.GetDeviceInfoList()).cameranameslist).name);
        }

        [Fact]
        public void CameraInformationGivesTheDevicesOwnInputsAndOutputs()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.pnDevice.Visible = true;
                // Fills in the registration dialog, gets the camera information, then Done.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Each tick answers the first register dialog it finds. When the IP address is
                    // empty, it fills in the address and login and clicks Test. Once the camera
                    // layout holds controls, it clicks OK.
                    foreach (Form dialog in Application.OpenForms)
                    {
                        if (!(dialog is RegisterForm)) continue;
                        Func<string, Control> find = name => dialog.Controls.Find(name, true)[0];
                        if (find("flLayoutCamera").Controls.Count > 0)
                        {
                            timer.Stop();
                            ((Button)find("btOK")).PerformClick();
                        }
                        else if (find("txtIPAddress").Text.Length == 0)
                        {
                            find("txtIPAddress").Text = "127.0.0.1";
                            find("txtPort1").Text = "9000";
                            find("txtUsername").Text = find("txtPassword").Text = "admin";
                            ((Button)find("btTest")).PerformClick();
                        }
                        break;
                    }
                };
                timer.Start();
                // Clicking a row's New button opens the register dialog modally, so this loop
                // waits until the timer has clicked OK.
                foreach (Control row in form.pnDevice.Controls)
                {
                    foreach (Control button in row.Controls)
                        if (button.Text == DALBENOAppString.New) ((Button)button).PerformClick();
                }
                timer.Dispose();
                Assert.True(form.pnDevice.SaveDatabase());
                form.Close();
            }
            ConfDeviceSetup setup = new ConfDeviceSetup();
            Assert.True(setup.ReadDeviceInfoFromEncFile());
            ConfDeviceInfoData device = Assert.Single(setup.GetDeviceInfoList());
            // The test never sets these counts, so 4 channels, 2 inputs and 1 output come from the
            // camera information fetched through Test.
            Assert.Equal(new[] { 4, 2, 1 }, new[] { device.channels, device.inputs, device.outputs });
        }

        [Fact]
        public void AlarmInLinksReadBackAndSaveWithoutDevice()
        {
            ConfAlarmInLinkData link = new ConfAlarmInLinkData { deviceid = 3, alarmid = 1 };
            // The link array belongs to the data object, so only its first slot is set here.
            link.link[0] = 2;
            new ConfAlarmInSetup().SaveToEncryptFileWithRecordList(new ConfAlarmInLinkDataList { link });
            ConfAlarmInSetup setup = new ConfAlarmInSetup();
            Assert.True(setup.ReadFromEncFile());
            ConfAlarmInLinkData read = Assert.Single(setup.GetAlarmInLinkDataList());
            Assert.Equal(new[] { 3, 1, 2 }, new[] { read.deviceid, read.alarmid, read.link[0] });

            using (Form host = new Form())
            {
                AlarmInPanel page = new AlarmInPanel();
                host.Controls.Add(page);
                host.Show();
                page.OnShow();
                // No device file exists, yet the update still ends in an information box rather
                // than a failure.
                Assert.Equal(DALBENOAppString.Information, Click(page, "btUpdate"));
            }
        }

        [Fact]
        public void AlarmInPageFollowsEachSelectionAndAShowAgain()
        {
            DevicePanel devices = new DevicePanel();
            devices.ReadDatabase();
            foreach (int inputs in new[] { 2, 1 })
                devices.OnClosingRegisterForm(new RegisterForm { DialogResult = DialogResult.OK,
                    SelectedDeviceItem = new ConfDeviceInfoData { name = "Site", address = "127.0.0." + inputs, port = 9000, channels = 2, inputs = inputs, enabled = 1, enabledchannels = "*" } });
            Assert.True(devices.SaveDatabase());
            using (Form host = new Form())
            {
                AlarmInPanel page = new AlarmInPanel();
                host.Controls.Add(page);
                host.Show();
                page.OnShow();
                ListBox list = (ListBox)page.Controls.Find("lstDevice", true)[0];
                Control links = page.Controls.Find("flAlarmInLink", true)[0];
                Control shown = page.Controls.Find("lblDeviceValue", true)[0];
                // The first selection's task waits on this thread, which is still busy when the second one comes.
                list.SelectedIndex = 1;
                // Sleep holds the UI thread, whereas Until pumps messages with DoEvents while it
                // waits.
                System.Threading.Thread.Sleep(300);
                list.SelectedIndex = 0;
                // The page must end up showing the last selection, index 0, with its two link
                // rows, not the earlier one.
                Assert.True(PriviNorApp.Until(() => shown.Text == "127.0.0.2" && links.Controls.Count == 2));
                // Shown again with the second device selected: the list is emptied and filled again.
                list.SelectedIndex = 1;
                Assert.True(PriviNorApp.Until(() => links.Controls.Count == 1));
                // Index 1 is selected at this call, yet the page must come back on the device at
                // index 0.
                page.OnShow();
                Assert.True(PriviNorApp.Until(() => shown.Text == "127.0.0.2" && links.Controls.Count == 2));
            }
        }

        [Fact]
        public void EventTriggersReadBack()
        {
            ConfEventTriggerData trigger = new ConfEventTriggerData { eventtype = (int)DorreBex.ENUM_EVENTTYPE.EVENT_MOTIONDETECTON, iscritical = 1, beep = true, email = true };
            new ConfEventTriggerSetup().SaveEventTriggerToEncryptFileWithRecordList(new ConfEventTriggerDataList { trigger });
            ConfEventTriggerSetup setup = new ConfEventTriggerSetup();
            Assert.True(setup.ReadEventTriggerFromEncFile());
            ConfEventTriggerData read = Assert.Single(setup.GetEventTriggerDataList());
            Assert.Equal(trigger.eventtype, read.eventtype);
            Assert.Equal(1, read.iscritical);
            // The video-loss test below expects the same value from a record with the same beep
            // and email flags.
            Assert.Equal(0x14, read.GetTriggerValue());
        }

        [Fact]
        public void CriticalEventKeepsNoTickOfTheEventShownBefore()
        {
            // Only the motion record has the alert-message flag, so a tick carried over from it
            // would change the video-loss value checked at the end.
            new ConfEventTriggerSetup().SaveEventTriggerToEncryptFileWithRecordList(new ConfEventTriggerDataList {
                new ConfEventTriggerData { eventtype = (int)DorreBex.ENUM_EVENTTYPE.EVENTTYPE_MOTION, alertmessage = true, email = true },
                new ConfEventTriggerData { eventtype = (int)DorreBex.ENUM_EVENTTYPE.EVENTTYPE_VIDEOLOSS, iscritical = 1, beep = true, email = true } });
            using (Form host = new Form())
            {
                EventTriggerPanel page = new EventTriggerPanel();
                host.Controls.Add(page);
                host.Show();
                ((ListBox)page.Controls.Find("lstEvent", true)[0]).SelectedIndex = 2;
                // Update saves what the page holds for the event selected at index 2.
                Assert.Equal(DALBENOAppString.Information, Click(page, "btUpdate"));
            }
            ConfEventTriggerSetup setup = new ConfEventTriggerSetup();
            Assert.True(setup.ReadEventTriggerFromEncFile());
            Assert.Equal(0x14, setup.GetEventTriggerDataList().Find(t => t.eventtype == (int)DorreBex.ENUM_EVENTTYPE.EVENTTYPE_VIDEOLOSS).GetTriggerValue());
        }

        [Fact]
        public void NetworkPortsAreCheckedBeforeTheyAreSaved()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.pnNetwork.Visible = true;
                // A command port equal to the event port is refused with a warning.
                form.pnNetwork.CommandPort = form.pnNetwork.EventPort = 7000;
                Assert.Equal(DALBENOAppString.Warning, Click(form.pnNetwork, "btUpdate"));
                // The ports differ here, yet 999 is still refused.
                form.pnNetwork.EventPort = 999;
                Assert.Equal(DALBENOAppString.Warning, Click(form.pnNetwork, "btUpdate"));
                // Pasted text gets past the digit-only key filter.
                form.pnNetwork.Controls.Find("txtEventPort", true)[0].Text = "7l00";
                // Reading the setup back after the refusals shows that none of the three saved
                // anything, because the constructor left no setup file.
                Assert.Equal(DALBENOAppString.Warning, Click(form.pnNetwork, "btUpdate"));
                Assert.False(File.Exists(Configs + "setup.cfg"));

                form.pnNetwork.EventPort = 7100;
                // Only this update succeeds, and the reread below checks that its event port was
                // written.
                Assert.Equal(DALBENOAppString.Information, Click(form.pnNetwork, "btUpdate"));
                DorreBex.ConfServerSetup saved = new DorreBex.ConfServerSetup();
                Assert.True(saved.ReadFromEncFile(null));
                Assert.Equal(7100, saved.NetworkValue.eventport);
                form.Close();
            }
        }
    }
}

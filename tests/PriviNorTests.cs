using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelveTia;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// PriviNor's main window against the server stand-in (stubs/vms-data.txt) and the host stand-ins:
    /// the start's login dialog, the device tree, the logout on close. Not shown, so no timer of its own runs.
    /// </summary>
    public class PriviNorTests
    {
        // Answers the login dialogs with the next password (the user is admin), closes message boxes,
        // and keeps their titles.
        static void AnswerDialogs(Form form, Queue<string> passwords, List<string> boxes)
        {
            TelveTia.LoginForm login = form as TelveTia.LoginForm;
            if (login == null)
            {
                boxes.Add(form.Text);
                form.DialogResult = DialogResult.OK;
            }
            else if (passwords.Count > 0)
            {
                login.LoginNamePanel.Text = "admin";
                login.LoginPasswordPanel.Text = passwords.Dequeue();
                login.OKButton.PerformClick();
            }
        }

        [Fact]
        public void LogsInAfterARefusedPasswordAndShowsTheSitesAndCameras()
        {
            Queue<string> passwords = new Queue<string>(new[] { "wrong", "admin", "admin" });
            List<string> boxes = new List<string>();
            List<string> tree = new List<string>();
            PriviNorApp.Run(form => AnswerDialogs(form, passwords, boxes), main =>
            {
                DeviceTreeView sites = PriviNorApp.Find<DeviceTreeView>(main, "dtBySite");
                PriviNorApp.Until(() => sites.TreeView.Nodes.Cast<TreeNode>().Sum(n => n.Nodes.Count) >= 7);
                foreach (TreeNode site in sites.TreeView.Nodes)
                    tree.Add(site.Text + ": " + string.Join(", ", site.Nodes.Cast<TreeNode>().Select(n => n.Text)));
            });
            // The wrong password is refused with an error and the dialog comes again; the logout takes the last one.
            Assert.Equal(new[] { DorreBex.Resources.DALBENOAppString.Error }, boxes);
            Assert.Empty(passwords);
            Assert.Equal(new[] { "Main Gate: Gate Entrance, Gate Exit, Parking, I/O devices", "Office: Lobby, Corridor, I/O devices" }, tree.OrderBy(t => t));
        }

        [Fact]
        public void TheServerThatTheRegisterLoadsIsEditedInPlace()
        {
            PriviNor.ConfServerRegister register = new PriviNor.ConfServerRegister();
            register.Initialize();
            PriviNor.ConfServerRegister.ST_SERVERINFO server = register.GetServerByIndex(0);
            server.name = "Head office";
            Assert.Equal(server.id, register.UpdateServer(server));
            Assert.Equal(new[] { "Head office" }, Enumerable.Range(0, register.GetServerCount()).Select(i => register.GetServerByIndex(i).name));
        }
    }
}

/*
 * Checks that DeviceTreeView.Sort(true) puts node texts in natural order, with digit runs compared
 * as numbers and letter case ignored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TelveTia;
using Xunit;

namespace SuiteTests
{
    // The device tree's natural order (StrCmpLogicalW: the shlwapi stand-in).
    public class MessagingTests
    {
        [Fact]
        public void DeviceTreeSortsNumbersInNaturalOrder()
        {
            DeviceTreeView tree = new DeviceTreeView();
            tree.TreeView.Nodes.Add("cam10");
            tree.TreeView.Nodes.Add("Cam2");
            tree.TreeView.Nodes.Add("cam1");

            tree.Sort(true);

            // Plain text order would give Cam2, cam1, cam10, so the expected 1, 2, 10 sequence
            // with Cam2 between the lowercase names proves both rules.
            Assert.Equal(new[] { "cam1", "Cam2", "cam10" }, tree.TreeView.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }
}
